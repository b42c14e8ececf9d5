using System;
using System.IO;
using EventKit;
using SLua;
using UnityEngine;
using Xunit;

#if LUA_BUILT
/// <summary>
/// The game's Lua layer through LuaGameManager: the bound C# types, the scripts of the data folder,
/// and the calls by name the C# side makes into them. Kept out of the build until LuaGameManager
/// builds (it needs App, LUA_BUILT).
/// </summary>
public class LuaTests : IDisposable
{
    readonly string mDir;

    class Listener : IEventListener
    {
        public int count;

        public void OnEvent(EventId eventId, object param)
        {
            count++;
        }
    }

    public LuaTests()
    {
        mDir = Path.Combine(Path.GetTempPath(), "lua-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(mDir);
        EngineHost.Configure(TestSupport.DataFolder(), mDir);
        App.EventMgr = new EventKit.EventMgr();
    }

    public void Dispose()
    {
        LuaGameManager.instance().DestroyAllManager();
        Directory.Delete(mDir, true);
    }

    [Fact]
    public void InitAllManagerPostsLuaInitFinishAndLuaEventsWaitForIt()
    {
        Listener listener = new Listener();
        App.EventMgr.Register(EventId.LuaInitFinish, listener);
        Assert.False(LuaGameManager.instance().CheckAvailable());
        App.EventMgr.PostLuaEvent("plotShow", true);

        LuaGameManager.instance().InitAllManager();

        Assert.True(LuaGameManager.instance().CheckAvailable());
        Assert.Equal(1, listener.count);
    }

    [Fact]
    public void AGameEventTheLuaSideListensToIsHandedOnUnderItsLuaName()
    {
        LuaGameManager.instance().InitAllManager();
        LuaState state = LuaGameManager.instance().GetState();
        state.doString("LuaEventManager.Listen(EventId.ChatMsgReceived, 'chat'); CSEventHandlers.chat = function(args) chat = args[1] end");

        App.EventMgr.Post(EventId.ChatMsgReceived, "hi");

        Assert.Equal("hi", state.doString("return chat"));
    }

    [Fact]
    public void ActivitiesKeptInLuaReadClosedUntilCheckingStartsThenAsTheScriptsHoldThem()
    {
        LuaGameManager.instance().InitAllManager();
        LuaGameManager.instance().GetState().doString(
            "local a = activityLoopChargeDataManager.Instance():Activity(); a.open = true; a.endTime = 5000");
        ActivityLuaManager manager = new ActivityLuaManager();

        Assert.False(manager.GetOpen(ActivityType.LoopCharge));
        manager.StartLuaChecking();

        Assert.True(manager.GetOpen(ActivityType.LoopCharge));
        Assert.False(manager.GetNotify(ActivityType.LoopCharge));
        Assert.Equal(5000UL, manager.GetEndTime(ActivityType.LoopCharge));
        Assert.False(manager.GetOpen(ActivityType.MysteryShop));
    }
}
#endif
