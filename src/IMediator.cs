/*
 * Declares the lifecycle hooks of a mediator: registration, opening with a parameter, after
 * opening, before removal and removal.
 */
using UnityEngine;
public interface IMediator
{
    void OnRegister();
    void OnOpen(object param);
    void OnOpened();
    void OnBeforeRemove();
    void OnRemove();
}
