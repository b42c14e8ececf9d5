using System;
using UnityEngine;

/// <summary>
/// Turns generals and fragments into growth points: the grid of what can be decomposed, the points
/// the picked ones give, and the auto-pick, decompose and cancel buttons (in buttonGroup).
/// </summary>
public class FragmentDecomposeDialog : GUIDialog
{
    public DecomposableUnitGrid unitGrid;
    public GameObject decomposableUnits;
    public GameObject decomposeResult;
    public UILabel lblNoFragments;
    public UILabel lblResultPoint;
    public GameObject buttonGroup;
    public UIButton btnAutoSelect;
    public UIButton btnDecompose;
    public UIButton btnCancel;

    public Action autoSelHandler;
    public Action decomposeHandler;
    public Action cancelHandler;

    public void Start()
    {
        lblNoFragments.text = DI18n.T("dialog.decompose.none");
        UIEventListener.Get(btnAutoSelect.gameObject).onClick = go => autoSelHandler();
        UIEventListener.Get(btnDecompose.gameObject).onClick = go => decomposeHandler();
        UIEventListener.Get(btnCancel.gameObject).onClick = go => cancelHandler();
    }

    public void SetResultPoint(int point)
    {
        lblResultPoint.text = point.ToString();
    }
}
