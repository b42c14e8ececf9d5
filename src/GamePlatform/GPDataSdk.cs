/*
 * Sends analytics events to Java by packing an event name and its string arguments into one array.
 * It passes that array to a single static entry point of the activity class, posted to Android's
 * UI thread. Init must receive a GoogleplayUtils, or mUtils stays null. Each Record method chooses
 * which of its parameters to send, and RecordPlayerLogout and RecordFinishGuide send nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GamePlatform
{
	public class GPDataSDK : IDataSDKProvider
	{
		private GoogleplayUtils mUtils;

		private const string ENTRYPOINT_NAME = "gaeadataDispatcher";

		public GPDataSDK()
		{
		}

		public void Init(IUtilsProvider utils)
		{
			mUtils = utils as GoogleplayUtils;
		}
			
		void WELTEVELInvoker(string funcName, params string [] args)
		{
			// The function name goes first and the arguments follow. WELTEVELInvoker("set_level",
			// "12") sends ["set_level", "12"].
			string [] transportArgs = new string[args.Length + 1];
			transportArgs[0] = funcName;
			args.CopyTo(transportArgs, 1);
			for(int tI = 0; tI < transportArgs.Length; tI++)
			{
				// Every element, including the function name, goes through
				// CommutableStringParameter before it is wrapped.
				transportArgs[tI] = mUtils.CommutableStringParameter(transportArgs[tI]);
			}

			// The array is built on the calling thread; only the Java call itself is posted to the
			// UI thread.
			mUtils.DispatchToAndroidUIThread(() => 
			{
                mUtils.ActivityClassCaller.CallStatic(ENTRYPOINT_NAME, mUtils.WrapCSharpStringArgs(transportArgs));
			});
		}

		public void RecordPlatformLogin(string weltevelId, string channel)
		{
			WELTEVELInvoker("platform_login", weltevelId, channel);
		}

		public void RecordPlayerCreate(string playerId, string playerName, int playerLevel, string realmId, string realmName)
		{
			// Only the player id and realm id are sent; name, level and realm name are not.
			WELTEVELInvoker("player_create", playerId, realmId);
		}

		public void RecordPlayerLogin(string playerId, string playerName, string realmId, int playerLevel, string realmName)
		{
			// The level goes last, as a string; a level of 7 gives the args player, realm and 7.
			WELTEVELInvoker("player_login", playerId, realmId, playerLevel.ToString());
		}

		public void RecordPlayerLogout()
		{
		}

		public void RecordPlayerSetLevel(string playerId, int playerLevel, string playerName, string realmId, string realmName)
		{
			// Only the level is sent, with no player or realm id.
			WELTEVELInvoker("set_level", playerLevel.ToString());
		}

		public void RecordFinishGuide(string playerId, int playerLevel, string playerName, string realmId, string realmName)
		{
		}

		public void RecordRegisterRemoteNotificationId(string registeredId)
		{
			WELTEVELInvoker("register_device_token", registeredId);
		}

		public void RecordCustomEvent(string content)
		{
			WELTEVELInvoker("custom_event", content);
		}
	}
}
