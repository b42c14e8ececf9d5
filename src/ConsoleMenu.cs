using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The console at the foot of the main screen. Its centre shows one state (the march teams, or
/// the mail and report tabs); the side buttons lead to the other state. Expanding it attaches the
/// box view of the chosen tab above it (getSubViewIdHdl); folding removes it.
/// </summary>
public class ConsoleMenu : ChromeIconsMenu
{
    public enum ConsoleMenuState
    {
        General,
        Chat,
    }

    public ConsoleNavigationMenu marchTeamMenu;
    public ConsoleNavigationMenu chatMenu;
    public ConsoleMenuButton leftButton;
    public ConsoleMenuButton rightButton;
    public GameObject mask;

    public Func<GUIViewId> getSubViewIdHdl;
    public Action<ConsoleMenuState> switchStateHandler;
    public Action closeAllSubmenusHdl;
    public Action<bool> foldHandler;

    // Left, centre and right; the centre is the state shown.
    private ConsoleMenuState[] _states = { ConsoleMenuState.Chat, ConsoleMenuState.General, ConsoleMenuState.Chat };
    private bool _folded = true;
    private Dictionary<UIPanel, int> _panelDepths = new Dictionary<UIPanel, int>();

    public bool Folded
    {
        get { return _folded; }
    }

    public ConsoleMenuState CurrentMenuState(int index)
    {
        return _states[index];
    }

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        UIEventListener.Get(leftButton.gameObject).onClick = go => OpenState(_states[0]);
        UIEventListener.Get(rightButton.gameObject).onClick = go => OpenState(_states[2]);
        UIEventListener.Get(mask).onClick = go => OnMaskClick();
        mask.SetActive(false);
        ShowState(ConsoleMenuState.General);
    }

    public void OpenState(ConsoleMenuState state, Action onOpened = null)
    {
        if (_states[1] != state)
        {
            if (closeAllSubmenusHdl != null)
            {
                closeAllSubmenusHdl();
            }
            ShowState(state);
            if (switchStateHandler != null)
            {
                switchStateHandler(state);
            }
        }
        if (onOpened != null)
        {
            onOpened();
        }
    }

    void ShowState(ConsoleMenuState state)
    {
        ConsoleMenuState other = state == ConsoleMenuState.General ? ConsoleMenuState.Chat : ConsoleMenuState.General;
        _states[0] = other;
        _states[1] = state;
        _states[2] = other;
        marchTeamMenu.gameObject.SetActive(state == ConsoleMenuState.General);
        chatMenu.gameObject.SetActive(state == ConsoleMenuState.Chat);
    }

    /// <summary>
    /// Expands the console with the box view of the tab shown, or folds it.
    /// </summary>
    public void OnExpandClick()
    {
        if (ActivingDeactiving)
        {
            return;
        }
        if (_folded)
        {
            GUIViewId viewId = getSubViewIdHdl != null ? getSubViewIdHdl() : GUIViewId.None;
            if (viewId == GUIViewId.None)
            {
                return;
            }
            _folded = false;
            mask.SetActive(true);
            App.TaskMgr.Exec(AttachGUIViewAndActive(viewId, true, Vector3.zero, null));
        }
        else
        {
            _folded = true;
            mask.SetActive(false);
            App.GUIMgr.RmvAllSubviews(this);
            if (foldHandler != null)
            {
                foldHandler(false);
            }
        }
    }

    public void OnMaskClick()
    {
        if (!_folded)
        {
            OnExpandClick();
        }
    }

    public IEnumerator AttachGUIView(GUIViewId viewId)
    {
        return AttachGUIView(viewId, false);
    }

    public IEnumerator AttachGUIViewAndActive(GUIViewId viewId, bool topOfAll, Vector3 localPos, object arg)
    {
        return AttachGUIViewAndActiveImp(viewId, topOfAll, arg);
    }

    /// <summary>
    /// Lifts the panels under the console to depth (for a dialog shown over it) until
    /// ResetChildrenPanlDepth puts them back.
    /// </summary>
    public void SetChildrenPanlDepth(int depth)
    {
        foreach (UIPanel panel in GetComponentsInChildren<UIPanel>(true))
        {
            if (!_panelDepths.ContainsKey(panel))
            {
                _panelDepths[panel] = panel.depth;
            }
            panel.depth = depth;
        }
    }

    public void ResetChildrenPanlDepth()
    {
        foreach (var li in _panelDepths)
        {
            if (li.Key != null)
            {
                li.Key.depth = li.Value;
            }
        }
        _panelDepths.Clear();
    }
}
