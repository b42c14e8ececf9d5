using proto_structs;
using UnityEngine;

/// <summary>
/// One formation slot of the PVE squad screen, at team position 0 to 9: empty, locked, or holding
/// a general whose head (gerHeadInBattle) shows him and his troops. A slot of the player's own
/// side whose head was made draggable can be dragged onto another slot; an enemy slot takes no
/// drag.
/// </summary>
public class SquadUnit : Draggable
{
    public enum SquadUnitState
    {
        EMPTY,
        OCCUPIED,
    }

    public GeneralHeadInUI gerHeadInBattle;
    public GameObject emptyMark;
    public GameObject lockMark;
    public GameObject selectMark;
    public GameObject effectRoot;

    [HideInInspector]
    public uint position;
    [HideInInspector]
    public bool isLock;
    [HideInInspector]
    public string generalName;

    private bool mIsAttacker = true;
    private bool mIsEnemy = false;
    private bool mHeadDraggable = false;
    private GameObject mEffect;

    public bool IsAttacker()
    {
        return mIsAttacker;
    }

    /// <summary>
    /// The short form empties the slot and unlocks it. An occupied slot shows the general with his
    /// troops (troopName, troopLevel); an empty one shows the empty mark, or the lock mark when
    /// locked.
    /// </summary>
    public void SetCurState(SquadUnitState state, General general = null, bool locked = false, string troopName = null,
        int troopLevel = 0, bool isAttacker = true, int troopQty = 0, bool isMine = false)
    {
        isLock = locked;
        mIsAttacker = isAttacker;
        bool occupied = state == SquadUnitState.OCCUPIED && general != null;
        generalName = occupied ? general.name : null;
        Utils.SetActive(gerHeadInBattle.gameObject, occupied);
        Utils.SetActive(emptyMark, !occupied && !locked);
        Utils.SetActive(lockMark, !occupied && locked);
        if (occupied)
        {
            gerHeadInBattle.SetData(general, troopName, troopLevel, isAttacker);
        }
    }

    public void PutGeneralInSquadUnit(General general, bool isAttacker, bool isMine)
    {
        SetCurState(SquadUnitState.OCCUPIED, general, false, general.unitType, general.unitLevel, isAttacker, (int)general.unitQty, isMine);
    }

    public void SetHeadDragleable()
    {
        mHeadDraggable = true;
    }

    public void SetIsEnemy(bool isEnemy)
    {
        mIsEnemy = isEnemy;
    }

    /// <summary>
    /// The opacity of the head's background, in percent.
    /// </summary>
    public void SetColorStype(float percent)
    {
        gerHeadInBattle.sprBg.alpha = percent / 100f;
    }

    public override bool OnDragStarted(Vector2 delta)
    {
        return mHeadDraggable && !mIsEnemy && !string.IsNullOrEmpty(generalName);
    }

    public void Select()
    {
        Utils.SetActive(selectMark, true);
    }

    public void CancelSelect()
    {
        Utils.SetActive(selectMark, false);
    }

    /// <summary>
    /// Shows a copy of the effect on the slot for the given seconds; a new one replaces it.
    /// </summary>
    public void ShowEffect(GameObject effect, float seconds)
    {
        RemoveEffect();
        mEffect = Object.Instantiate(effect) as GameObject;
        Utils.AddChildAndReset(effectRoot, mEffect);
        mEffect.SetActive(true);
        Object.Destroy(mEffect, seconds);
    }

    public void RemoveEffect()
    {
        if (mEffect != null)
        {
            Object.Destroy(mEffect);
            mEffect = null;
        }
    }

    /// <summary>
    /// Hiding and showing again only touch the head of a slot that holds a general.
    /// </summary>
    public void HideHead()
    {
        Utils.SetActive(gerHeadInBattle.gameObject, false);
    }

    public void ShowHead()
    {
        Utils.SetActive(gerHeadInBattle.gameObject, !string.IsNullOrEmpty(generalName));
    }
}
