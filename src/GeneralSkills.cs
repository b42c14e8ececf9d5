/*
 * Shows a general's skill panel and plays unlock effects on its skill cards. RefreshUI shows the
 * skill book count and passes the list one SkillFinalInfo for each configured skill slot, at the
 * general's current level. Requested unlocks wait in unlockedSkills. Each is played and removed
 * once the list has a visible card at that index, and the others are tried again when this
 * component is next enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralSkills : MonoBehaviour
{
    public GeneralSkillList generalSkillList;
    public UILabel skillBookCount;

    GeneralProxy.GeneralFinalInfo _generalInfo;
    proto_structs.General _general;
    List<uint> unlockedSkills = new List<uint>();

    public void SetData(GeneralProxy.GeneralFinalInfo generalInfo, proto_structs.General vo)
    {
        _generalInfo = generalInfo;
        _general = vo;
        RefreshUI();
    }

    public void RefreshUI()
    {
        // Does nothing until SetData has supplied both objects.
        if (_generalInfo == null || _general == null)
        {
            return;
        }
        skillBookCount.text = App.ProxyMgr.PlayerItemProxy.GetSkillBookCount().ToString();

        var skills = new List<SkillFinalInfo>();
        for (int i = 0; i < _generalInfo.skills.Count; ++i)
        {
            skills.Add(_generalInfo.GetSkillFinalInfo(i, _general.SkillLevel(i)));
        }

        generalSkillList.SetData(skills, _generalInfo, _general);

    }

    public void PlayUnlockEffect(List<uint> skills)
    {
        unlockedSkills.AddRange(skills);
            
        TryToPlayUnlockEffect();
    }

    private void TryToPlayUnlockEffect()
    {
        var tobeRemoved = new List<uint>();
        // Matches are collected and removed after the loop, because the list cannot change while
        // it is being enumerated.
        foreach (var idx in unlockedSkills)
        {
            GeneralSkillItem skillItem = generalSkillList.GetItem((int)idx);
            if (skillItem != null)
            {
                skillItem.PlayUnlockEffect();
                tobeRemoved.Add(idx);
            }
        }
        foreach (var item in tobeRemoved)
        {
            unlockedSkills.Remove(item);  
        }
    }

    public void OnEnable()
    {
        TryToPlayUnlockEffect();
    }
}
