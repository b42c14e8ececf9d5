/// <summary>
/// Has the assistant NPC speak the stored content at the bottom left and then hides it, loading the
/// map scene first when the game is not already in it.
/// </summary>
public class FTETriggerGuide_MapSceneActivity : FTETriggerBaseTask
{
    private string content = string.Empty;
	public FTETriggerGuide_MapSceneActivity(string str)
    {
        this.content = str;
    }
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();
		if (!App.SceneMgr.IsInMapScene)
		{
			// The city coordinate is wrapped in a lambda rather than read while the steps are
			// built.
			this._steps.Add(new FTEStepLoadMap(() => { return App.ProxyMgr.CityProxy.city.Coord(); }));
		}
		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
        {
            DI18n.T(this.content),
        }, null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
	}
}
