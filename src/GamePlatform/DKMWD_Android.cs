/*
 * Data-reporting and push-notification providers for one Android channel. The data provider
 * converts player create, login and level events to strings. It passes them to a single Java
 * dispatcher through CallNativeWithArgs, with the event name as the first argument; the other
 * record methods do nothing. The push provider only reads the registration id, and setting an
 * alias with tags is a no-op.
 */
using UnityEngine;

//DKMWD android 渠道相关的内容封装在此文件

namespace GamePlatform
{
/// <summary>
/// Same event layout as GALDEVIOAndroidDataSDK, sent to a different Java entry point,
/// AndroidFuncName.
/// </summary>
public class GALDEVIO_WDAndroidDataSDK : IDataSDKProvider
{
    private const string AndroidFuncName = "wdsdk_Caller";
    private GALDEVIO_WDAndroidUtils mUtils;
	
    public GALDEVIO_WDAndroidDataSDK()
	{
	}
	
	/// <summary>
	/// Returns "" when any link of the proxy chain is null, so events sent before the player loads
	/// carry an empty creation time.
	/// </summary>
	private string getCreateRoleTime()
	{
		string ret = "";
		//CreateRole time
		if (App.ProxyMgr != null && App.ProxyMgr.PlayerProxy != null && App.ProxyMgr.PlayerProxy.player != null){
			ret = App.ProxyMgr.PlayerProxy.player.createAt.ToString();}
		return ret;
	}

	/// <summary>
	/// Returns "" until the application proxy exists.
	/// </summary>
	private string GetServerTimeNow()
	{
		string ret = "";
		if (App.ProxyMgr != null && App.ProxyMgr.ApplicationProxy != null)
		{
			ret = App.ProxyMgr.ApplicationProxy.CurrentServerTime.ToString();
		}
		return ret;
	}
	
    public void Init(IUtilsProvider utils)
    {
        // Init must receive a GALDEVIO_WDAndroidUtils; any other type leaves mUtils null and the
        // record calls throw.
        mUtils = (utils as GALDEVIO_WDAndroidUtils);
    }
	
    public void RecordPlatformLogin(string weltevelId, string channel)
    {
    }

    public void RecordPlayerCreate(string playerId, string playerName, int playerLevel, string realmId, string realmName)
    {
		// Sent order: event name, player id, player name, level, realm id, realm name, creation
		// time. For example, level 5 is sent as "5".
		mUtils.CallNativeWithArgs (AndroidFuncName
		                           , "player_create", playerId, playerName, playerLevel.ToString (), realmId, realmName, getCreateRoleTime ());
	}
	
    public void RecordPlayerLogin(string playerId, string playerName, string realmId, int playerLevel, string realmName)
    {
		// The parameters list realmId before playerLevel, but the level is still sent before the
		// realm id, matching player_create.
		mUtils.CallNativeWithArgs (AndroidFuncName
		                           , "player_login", playerId, playerName, playerLevel.ToString (), realmId, realmName, getCreateRoleTime ());
    }
	
    public void RecordPlayerLogout()
    {
    }
	
    public void RecordPlayerSetLevel(string playerId, int playerLevel, string playerName, string realmId, string realmName)
    {
		// set_level adds the server time as an eighth string after the creation time.
		mUtils.CallNativeWithArgs (AndroidFuncName
		                           , "set_level", playerId, playerName, playerLevel.ToString (), realmId, realmName, getCreateRoleTime (), GetServerTimeNow());
    }
	
    public void RecordFinishGuide(string playerId, int playerLevel, string playerName, string realmId, string realmName)
    {
    }
	
    public void RecordRegisterRemoteNotificationId(string registeredId)
    {
    }
	
    public void RecordCustomEvent(string content)
    {        
    }
}

public class GALDEVIO_WDAndroidPN : IPNProvider
{
    private AndroidUtils mUtils;

    public GALDEVIO_WDAndroidPN()
    {
    }

    public void Init(IUtilsProvider utils)
    {
        // Accepts any AndroidUtils, unlike the data provider, which needs the channel's own utils
        // type.
        mUtils = (utils as AndroidUtils);
    }

    public string GetRegistrationId()
    {
        return mUtils.ActivityClassCaller.CallStatic<string>("remotepushGetRegistrationId");
    }

    public void SetAliasWithTags(string alias, string[] tags)
    {
    }
}
}
