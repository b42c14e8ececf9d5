/*
 * Extends the mediator lifecycle with Hide and Show calls.
 */
using UnityEngine;

public interface IShowHideMediator : IMediator
{
    void Hide();
    void Show();
}
