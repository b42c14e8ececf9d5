using System;

/// <summary>
/// The alliance's boss tab: the boss the next summon calls and how many are open; buttons to call a
/// boss, to see the bosses summoned, the damage ranking and the items dropped.
/// </summary>
public class AllianceBossView : GUIView
{
    public UIButton btnCall;
    public UIButton btnList;
    public UIButton btnRank;
    public UIButton btnDrop;
    public UILabel lblDesc;
    public UILabel lblNext;
    public UILabel lblOpen;
}
