using System;
using UnityEngine;

/// <summary>
/// The area around the event menu's content; a tap on it goes to onClickHandler (the menu closes).
/// </summary>
public class EventMenuScrollRegion : MonoBehaviour
{
    public Action onClickHandler;

    void OnClick()
    {
        if (onClickHandler != null)
        {
            onClickHandler();
        }
    }
}
