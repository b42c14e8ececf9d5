/// <summary>
/// The Lua layer's side of EventMgr: posting a game event, and listening to one, which has
/// EventMgr hand each post of it on to Lua under the given Lua event name (OnHandleEventFromCS).
/// </summary>
public class LuaEventManager
{
    public static void Post(EventId eventId, object param)
    {
        App.EventMgr.Post(eventId, param);
    }

    public static void Listen(EventId eventId, string luaEventName)
    {
        App.EventMgr.RegisterCSharpEventToLuaEvent((int)eventId, luaEventName);
    }
}
