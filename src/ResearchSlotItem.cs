using System;
using UnityEngine;

/// <summary>
/// A research of the research view: its name and level out of its highest; a tap opens it.
/// </summary>
public class ResearchSlotItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UISprite sprIcon;

    public void SetData(ResearchGraphVO vo, Action<ResearchGraphVO> onClick)
    {
        lblName.text = DI18n.T("research." + vo.name + ".name");
        lblLevel.text = vo.curLevel + "/" + vo.maxLevel;
        sprIcon.spriteName = "research_" + vo.name;
        UIEventListener.Get(gameObject).onClick = go => onClick(vo);
    }
}
