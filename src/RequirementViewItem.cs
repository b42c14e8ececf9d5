using System;
using UnityEngine;

/// <summary>
/// One requirement of a building: the building or research it needs at the level needed, met or
/// not; with showJump a tap on an unmet one goes to onJump.
/// </summary>
public class RequirementViewItem : MonoBehaviour
{
    public UILabel lblName;
    public UISprite sprState;
    public Color colOk = Color.white;
    public Color colNotOk = Color.red;

    public void SetData(RequirementProxy.CheckResult.DependencyStatus dependency, bool showJump, Action<RequirementProxy.CheckResult.DependencyStatus> onJump)
    {
        var dict = DI18n.GetCachedReplaceDic();
        dict.Add("name", DI18n.T("building." + dependency.name + ".name"));
        dict.Add("level", dependency.need);
        lblName.text = DI18n.T("requirement.building_level", dict);
        lblName.color = dependency.isOk ? colOk : colNotOk;
        sprState.spriteName = dependency.isOk ? "icon_requirement_ok" : "icon_requirement_not_ok";
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (showJump && !dependency.isOk && onJump != null)
            {
                onJump(dependency);
            }
        };
    }
}
