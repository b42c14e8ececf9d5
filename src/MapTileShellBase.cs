/*
 * Base for map tile shells: a level label and background, a battling effect and one attachable
 * part under partObjPraent, shown according to the map view state. SetMapShowState toggles the
 * part and marker objects and moves the level background between the position captured at Awake
 * and levelBgCenterPos, while SetMapCameraForwardAndPos scales that background by its depth along
 * the camera's forward axis. OnRecycle removes the battling effect, returns the part to the pool
 * under its object name and clears the use flag, cached renderers and PartKey, so a pooled shell
 * starts empty. Subclasses give ViewTileType and can override HidePartInMark to keep the part
 * visible when the view is in Changing or Mark state.
 */
using UnityEngine;

public abstract class MapTileShellBase : MonoBehaviour
{
    public TextMesh lblLevel;
    public SpriteRenderer sprLevelBg;
    public GameObject hideUiRootMarkState;
    public Vector3 levelBgCenterPos;
    public GameObject pfbBattlingEffect;
    public GameObject partObjPraent;
    public Coord coord;

    private Vector3 mLevelBgOriPos;
    /// <summary>
    /// Sprite renderers under partObjPraent, gathered lazily in UpdateShowHide and reset on detach
    /// and recycle so a new part is scanned again.
    /// </summary>
    private SpriteRenderer[] mRenders;
    public bool IsInUse;
    private GameObject mGoBattlingEffect;
    private GameObject mPartObj;
    public uint PartKey;
    public string prefab_name = string.Empty;

    public abstract MapViewTileType ViewTileType { get; }


    void Awake()
    {
        Init();
    }

    protected virtual bool HidePartInMark
    {
        get { return true; }
    }

    protected virtual void Init()
    {
        if (sprLevelBg == null)
        {
            return;
        }
        // The starting local position is kept as the Normal-state target for UpdatePosByState.
        mLevelBgOriPos = sprLevelBg.transform.localPosition;
    }

    public virtual void OnRecycle()
    {
        RmBattlingEffect();
        RecyclePart();
        IsInUse = false;
        mRenders = null;
        PartKey = 0;
    }

    public virtual void OnHeartBeat()
    {
    }

    public void RecyclePart()
    {
        if (!HasPart)
        {
            return;
        }

        // The part is detached before it is pooled, and its object name serves as the pool key, so
        // a pooled part's name must match the key it was fetched with.
        GameObject objPart = DetachPart();
        if (objPart != null)
        {
            ObjectPoolManager.Instance().ReturnObject(objPart.gameObject.name, objPart.gameObject);
        }
    }

    public virtual void ShowInUi()
    {
        // Only the child named UI is hidden; RecoverFromUi shows it again and also moves the whole
        // hierarchy to the Default layer.
        Transform uiRoot = transform.FindChild("UI");
        uiRoot.gameObject.SetActive(false);
    }

    public virtual void RecoverFromUi()
    {
        Transform uiRoot = transform.FindChild("UI");
        uiRoot.gameObject.SetActive(true);
        int defaultLayer = LayerMask.NameToLayer("Default");
        GameObjectExtension.SetLayerRec(gameObject, defaultLayer);
    }

    public void SetLevel(uint level)
    {
        lblLevel.text = level.ToString();
    }

    public virtual void SetPitch(float eulurX)
    {
        transform.localEulerAngles = new Vector3(eulurX, 0, 0);
    }

    public virtual void ShowBattlingEffect()
    {
        // The effect is instantiated, not pooled, and at most one exists; RmBattlingEffect
        // destroys it.
        if (mGoBattlingEffect == null && pfbBattlingEffect != null)
        {
            mGoBattlingEffect = GameObject.Instantiate(pfbBattlingEffect) as GameObject;
            Utils.AddChildAndReset(gameObject, mGoBattlingEffect, true, true);
            Utils.ShowEffect(mGoBattlingEffect, true);
        }
    }

    public virtual void RmBattlingEffect()
    {
        if (mGoBattlingEffect)
        {
            NGUITools.Destroy(mGoBattlingEffect);
            mGoBattlingEffect = null;
        }
    }
    
    private void UpdateShowHide(MapView.MapShowState tileState, float progressRate)
    {
        if (mRenders == null)
        {
            // The true argument includes inactive children, so renderers of a hidden part are
            // found too.
            mRenders = partObjPraent.GetComponentsInChildren<SpriteRenderer>(true);
        }

        switch (tileState)
        {
            case MapView.MapShowState.Normal:
                Utils.SetActive(partObjPraent, true);
                Utils.SetActive(hideUiRootMarkState, true);
                // Only Normal restores full alpha; Changing and Mark leave alpha as it is.
                Utils.UpdateRendersAlpha(mRenders, 1);
                break;
            case MapView.MapShowState.Changing:
                if (HidePartInMark)
                {
                    Utils.SetActive(partObjPraent, false);
                }
                Utils.SetActive(hideUiRootMarkState, false);
                break;
            case MapView.MapShowState.Mark:
                if (HidePartInMark)
                {
                    Utils.SetActive(partObjPraent, false);
                }
                Utils.SetActive(hideUiRootMarkState, false);
                break;
        }
    }
    
    protected void UpdatePosByState(MapView.MapShowState tileState, float progressRate, Transform trans, Vector3 oriPos, Vector3 centerPos)
    {
        switch (tileState)
        {
            case MapView.MapShowState.Normal:
                trans.localPosition = oriPos;
                break;
            case MapView.MapShowState.Changing:
                // A rate of 0 gives centerPos and 1 gives oriPos; e.g. 0.5 places it halfway
                // between.
                trans.localPosition = Vector3.Lerp(centerPos, oriPos, progressRate);
                break;
            case MapView.MapShowState.Mark:
                trans.localPosition = centerPos;
                break;
        }
    }

    protected void UpdateScaleByState(MapView.MapShowState tileState, float progressRate, Transform trans, float nearScale, float farScale)
    {
        switch (tileState)
        {
            case MapView.MapShowState.Normal:
                trans.localScale = new Vector3(nearScale, nearScale, nearScale);
                break;
            case MapView.MapShowState.Changing:
                // A rate of 0 gives farScale and 1 gives nearScale; e.g. far 0.5, near 1 and rate
                // 0.5 give 0.75 on every axis.
                var scale = Mathf.Lerp(farScale, nearScale, progressRate);
                trans.localScale = new Vector3(scale, scale, scale);
                break;
            case MapView.MapShowState.Mark:
                trans.localScale = new Vector3(farScale, farScale, farScale);
                break;
        }
    }

    public virtual void SetMapShowState(MapView.MapShowState state, float processRate)
    {
        UpdateShowHide(state, processRate);

        if (sprLevelBg != null)
        {
            UpdatePosByState(state, processRate, sprLevelBg.transform, mLevelBgOriPos, levelBgCenterPos);
        }
    }

    public void SetMapCameraForwardAndPos(Vector3 forward, Vector3 pos)
    {
        if (sprLevelBg == null)
        {
            return;
        }

        //根据高度算缩放
        //法线距离/基础高度 = 当前矢量差与相机点积/相机高度 = 缩放比例
        //根据z缓冲的缩放结果显示部位大小即为最终看到的部位大小
        float yScale = Vector3.Dot(forward, transform.position - pos) / MapView.Current.MapTileLevelScaleFact;
        // E.g. a tile 20 units ahead along the camera's forward axis with a factor of 10 gets a
        // uniform scale of 2.
        sprLevelBg.transform.localScale = new Vector3(yScale, yScale, yScale);
    }

    public virtual void AttachPart(GameObject tilePart)
    {
        // Attaching requires an empty partObjPraent, so the previous part must be detached and
        // removed first.
        Utils.Assert(false == (partObjPraent.transform.childCount > 0), "Has exits part");

        mPartObj = tilePart;
        Utils.AddChildAndReset(partObjPraent, mPartObj, false, false);
    }

    /// <summary>
    /// 脱离部位
    /// 
    /// 如果需要对部位进行回收，请自行从本对象上脱离并回收
    /// </summary>
    public virtual GameObject DetachPart()
    {
        // Only the reference and the renderer cache are cleared; the object stays under
        // partObjPraent until the caller handles it, as RecyclePart does.
        var partObj = mPartObj;
        mPartObj = null;
        mRenders = null;
        return partObj;
    }

    public bool HasPart
    {
        get { return mPartObj != null; }
    }
    protected GameObject GetPart()
    {
        return mPartObj;
    }
}
