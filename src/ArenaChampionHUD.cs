using UnityEngine;

/// <summary>
/// Shows the name of the city's arena champion.
/// </summary>
public class ArenaChampionHUD : BuildingSingleHUD
{
	/// <summary>
	/// The name label.
	/// </summary>
	public UILabel lblName;
	
	/// <summary>
	/// Init the specified obj.
	/// </summary>
	/// <param name="obj">Object.</param>
	public override void Init(object obj)
	{
		base.Init(obj);
		this.UpdateSelf();
	}
	
	/// <summary>
	/// Updates the self.
	/// </summary>
	public override void UpdateSelf()
	{
		base.UpdateSelf();
		
		// Each hiding case returns early, so a later branch cannot reactivate the HUD.
		if(AppEnv.IsFTE && AppEnv.SuppressHUD)
		{	
			Utils.SetActive(gameObject, false);
			return;
		}
		
		if(AppEnv.IsPublication){
			Utils.SetActive(gameObject, false);	
			return;
		}
		
		// 是否已解锁
		if(!GameUtils.IsFuncUnlocked("arena"))
		{
			Utils.SetActive(gameObject, false);	
			return;
		}
		
		var manager = App.ProxyMgr.ArenaProxy;
		if(string.IsNullOrEmpty(manager.ArenaChampionName))
		{
			this.gameObject.SetActive(false);
		}
		else
		{
			this.gameObject.SetActive(true);
			// A tag is bracketed before the name: tag "AB" with name "Foo" gives "[AB]Foo". With
			// no tag, only the name shows.
			this.lblName.text = ((string.IsNullOrEmpty(manager.ArenaChampionTag) ? string.Empty : "[" + manager.ArenaChampionTag + "]") + manager.ArenaChampionName);
		}
	}
}
