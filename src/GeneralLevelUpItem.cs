using System;
using UnityEngine;

/// <summary>
/// Levelling a general: once, ten times, or with experience items; each button calls its handler.
/// </summary>
public class GeneralLevelUpItem : MonoBehaviour
{
    public UIButton btnLevelUp;
    public UIButton btnLevelUpTen;
    public UIButton btnUseItem;

    public Action<int> lvlUpHdl;
    public Action itemGeneralExpUseHdl;

    void Start()
    {
        UIEventListener.Get(btnLevelUp.gameObject).onClick = go => lvlUpHdl(1);
        UIEventListener.Get(btnLevelUpTen.gameObject).onClick = go => lvlUpHdl(10);
        UIEventListener.Get(btnUseItem.gameObject).onClick = go => itemGeneralExpUseHdl();
    }

    public void SetMaxLevel(bool isMax)
    {
        btnLevelUp.isEnabled = !isMax;
        btnLevelUpTen.isEnabled = !isMax;
    }
}
