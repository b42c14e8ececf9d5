/*
 * Delegate and listener contract for events carrying an id and an untyped parameter.
 */
using UnityEngine;

namespace EventKit
{
    public delegate void EventHandler(object param);

    public interface IEventListener
    {
        void OnEvent(EventId eventId, object param);
    }
}
