/*
 * Drives the settings pages of the logged-in game by taps, the way a player reaches them: each
 * test opens the settings, taps a category by its label and checks what that page shows or what
 * the confirmation says. Every request id posted as a SocketRequest event is recorded, so a test
 * can prove a request was never sent. Errors logged during a test fail it in Dispose, after the
 * dialogs and the event menu are closed. The logged-in game comes from the class fixture and is
 * shared by all tests here.
 */
using System;
using System.Collections.Generic;
using common;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The settings' jobs in the city the game logs into against the server stand-in, each page
/// opened from the player's info by the tap on its category: the gift code, the community's lines,
/// the account signed in with, the music switch and the contact with the game master.
/// </summary>
public class SettingsJobTests : IClassFixture<GameAgainstServerFixture>, IDisposable
{
    /// <summary>
    /// Request ids in the order they were posted; xUnit builds a new instance per test, so each
    /// test starts with an empty list.
    /// </summary>
    private readonly List<RequestId> mSent = new List<RequestId>();
    /// <summary>
    /// Collects errors logged while the test runs; its list is checked in Dispose.
    /// </summary>
    private readonly LoggedErrors mLogged = new LoggedErrors();

    /// <summary>
    /// Hooking the handler here records requests from the very start of each test.
    /// </summary>
    public SettingsJobTests(GameAgainstServerFixture game)
    {
        App.EventMgr.PostHandler += OnPost;
    }

    private void OnPost(EventId id, object param)
    {
        if (id == EventId.SocketRequest)
            mSent.Add((RequestId)param);
    }

    /// <summary>
    /// The engine runs a second after the dialogs close and before the error collection stops, so
    /// errors raised while closing still fail the test.
    /// </summary>
    public void Dispose()
    {
        App.EventMgr.PostHandler -= OnPost;
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        EngineHost.RunFor(1f);
        mLogged.Dispose();
        Assert.True(mLogged.errors.Count == 0, string.Join("\n", mLogged.errors));
    }

    /// <summary>
    /// Array.Find returns null when no category label matches exactly, and the .gameObject access
    /// then throws, failing the test; the returned view is the one now showing the tapped page.
    /// </summary>
    private static GameSettingView OpenPage(string category)
    {
        GameSettingView settings = TutorialTests.OpenTheSettings();
        Tap(Array.Find(settings.menuList.GetComponentsInChildren<CategoryItem>(), c => c.lblTroop.text == category).gameObject);
        return settings;
    }

    /// <summary>
    /// What the confirmation shown tells the user; it is tapped away.
    /// </summary>
    private static string Told()
    {
        ConfirmationDialog told = Dialog<ConfirmationDialog>(GUIDialogId.Confirmation);
        // Read before the confirm tap, so the text is the one the dialog showed.
        string text = told.lblConfirm.text;
        Tap(told.transform.Find("btnConfirm").gameObject);
        return text;
    }

    private static string Use(GameSettingView settings, string code)
    {
        settings.giftcodeInput.value = code;
        Tap(settings.btnSubmitGiftCode);
        return Told();
    }

    [Fact]
    public void AGiftCodeIsCreditedOnceAndAnEmptyUsedOrUnknownCodeIsNot()
    {
        GameSettingView settings = OpenPage("Gift code");
        ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
        // A blank code is rejected before any request: no H_GET_USE_CDKEY is posted.
        Assert.Equal("Please enter a gift code.", Use(settings, " "));
        Assert.DoesNotContain(RequestId.H_GET_USE_CDKEY, mSent);
        Assert.Equal("The gift code's reward is yours.", Use(settings, "WELCOME"));
        // WELCOME credits 100 gold once; reusing it and an unknown code leave the gold at that
        // amount.
        Assert.Equal(gold + 100, App.ProxyMgr.PlayerProxy.player.gold);
        Assert.Equal("This gift code has been used already.", Use(settings, "WELCOME"));
        Assert.Equal("There is no such gift code.", Use(settings, "NOSUCHCODE"));
        Assert.Equal(gold + 100, App.ProxyMgr.PlayerProxy.player.gold);
    }

    [Fact]
    public void TheCommunityPageShowsItsFourLines()
    {
        GameSettingView settings = OpenPage("Community");
        Assert.True(settings.officalInfoSubView.activeSelf);
        Assert.Contains("QQ group: ", settings.lblInfo1.text);
        Assert.Contains("WeChat: ", settings.lblInfo2.text);
        Assert.Contains("Website: ", settings.lblInfo3.text);
        Assert.Contains("Phone: ", settings.lblInfo4.text);
    }

    [Fact]
    public void TheAccountPageListsTheAccountSignedInWith()
    {
        GameSettingView settings = OpenPage("Account");
        Assert.True(settings.accountSubview.activeSelf);
        Assert.Equal("DEBUG: " + GameAgainstServerFixture.DEVICE_ID,
            Assert.Single(settings.accountInfoRegion.GetComponentsInChildren<AccountItem>()).lblName.text);
    }

    [Fact]
    public void TheMusicSwitchedOffStopsAndSwitchedOnPlaysTheCitysMusic()
    {
        // The settings are reopened on each call, since the test closes all dialogs in between;
        // the toggle is the one sharing a parent with the "Music" label.
        Func<GameObject> music = () => Array.Find(OpenPage("Game settings").scrollRegion.GetComponentsInChildren<UILabel>(), l => l.text == "Music")
            .transform.parent.GetComponentInChildren<UIToggle>().gameObject;
        Tap(music());
        Assert.Null(App.SoundMgr.CurrentBgm());
        // Switched off, the music stays off on the map and back in the city.
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        MapJobTests.EnterMap();
        Assert.Equal("", MapJobTests.Music());
        MapJobTests.LeaveMap();
        Assert.Equal("", MapJobTests.Music());
        Tap(music());
        // Switched back on in the city, the city's own track plays again.
        Assert.Equal("bgm_city", App.SoundMgr.CurrentBgm());
    }

    [Fact]
    public void ContactingTheGameMasterHandsThePlayersValuesToThePlatform()
    {
        GameSettingView settings = OpenPage("Contact us");
        Tap(settings.contactGMSubView.transform.Find("btnContactGM").gameObject);
        proto_structs.RpPlayer player = App.ProxyMgr.PlayerProxy.player;
        // Only the prefix is checked: realm, user id, name and "en" joined by spaces, so realm 1,
        // user "u" and name "p" give "Contact us: 1 u p en ".
        Assert.StartsWith("Contact us: " + player.realmId + " " + player.userId + " " + player.name + " en ", Told());
    }
}
