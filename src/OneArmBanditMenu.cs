/*
 * Top-left icon whose visibility and label come from the Lua-side OneArmBanditDataManager.
 * SetShowState acts only on its first call or on a change, and then asks the chrome to lay out the
 * top-left icons again. UpdateTips shows the badge when the Lua manager reports more than zero
 * free plays.
 */
using UnityEngine;
using proto_structs;

public class OneArmBanditMenu : ChromeIconsMenu , ITopLeftIconMenu
{
	public UILabel nameLb;
	public GameObject objTips;

	public bool isShown{ get; set; }
	public bool hasNotify{ get { return false;  } }
	
	/// <summary>
	/// Makes sure the first SetShowState call always applies, even when its value matches isShown's
	/// default of false.
	/// </summary>
	private bool mHasSetShowState = false;
	
	#region ITopLeftIconMenu implement
    public GameObject go { get { return this.gameObject; } }
	#endregion
	
	public override void InitMenu(Chrome chrome)
	{
		base.InitMenu(chrome);
	}

	public void OnClickMenu()
	{
		App.EventMgr.PostLuaEvent("showOneArmBandit", null);
	}

	public void SetShowState(bool isShow)
	{
		if (!this.mHasSetShowState || this.isShown != isShow)
		{
			this.mHasSetShowState = true;
			this.isShown = isShow;

			if (isShow)
			{
				var manager = LuaGameManager.instance().GetState().getTable("OneArmBanditDataManager").invoke("Instance", new object[0]) as SLua.LuaTable;
				
				if (manager != null)
				{
					var actName = manager.invoke("GetActivityName", manager);
					
					if (actName != null)
					{
						var name = actName as string;
						// The label key is built from the Lua activity name, for example
						// "slot.<name>.name".
						this.nameLb.text = DI18n.T("slot." + name + ".name");
					}
				}
			}

			App.GUIMgr.MainChrome.LayoutTopLeftIconMenus();
		}
	}

	public void UpdateTips()
	{
		var manager = LuaGameManager.instance().GetState().getTable("OneArmBanditDataManager").invoke("Instance", new object[0]) as SLua.LuaTable;
		
		if (manager != null)
		{
			var tmpTimes = manager.invoke("GetFreeTimes", manager);
			// The Lua result is unboxed as a double and truncated to int, so 2.0 becomes 2.
			var times = (int)((double)tmpTimes);
			objTips.gameObject.SetActive(times > 0);
		}
	}
}
