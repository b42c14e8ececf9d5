using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The rest of GUIMgr: the tutorial overlay, the tutorial running, and the unlocks looked for after
/// a level-up.
/// </summary>
public partial class GUIMgr
{
    FTETriggerBaseTask _nowFte;
    GameObject _fteRoot;

    public void SetNowFte(FTETriggerBaseTask fte)
    {
        _nowFte = fte;
    }

    public void ClearNowFte()
    {
        _nowFte = null;
    }

    /// <summary>
    /// Builds the tutorial overlay above the dialogs; mask tells whether its mask, which takes the
    /// taps, shows from the start (the overlay itself stays live for the steps to find). Then posts
    /// FTEInited with that flag, so the menus mark their triggers: false for the first-time
    /// tutorial (FTEModule), where the chat and the top-left menus hide, true for a guide.
    /// </summary>
    public void CreateFTE(bool mask = true)
    {
        DestroyFTE();
        _fteRoot = AddChild(fteContainer, App.ResMgr.LoadSync<GameObject>("FTEMask"));
        _fteRoot.GetComponent<FTEMask>().SetMask(mask);
        App.EventMgr.Post(EventId.FTEInited, mask);
    }

    public void DestroyFTE()
    {
        if (_fteRoot != null)
        {
            NGUITools.Destroy(_fteRoot);
            _fteRoot = null;
        }
    }

    partial void OnLevelupToastersDone()
    {
        FTETriggerCondition.CheckForLevelUnlockFTE();
    }
}
