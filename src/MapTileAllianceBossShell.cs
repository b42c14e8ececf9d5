/*
 * Drives the map tile for an alliance-summoned boss stronghold, showing the owning alliance's tag
 * and banner, tinting by camp and switching between alive and dead models. SetData fills the
 * alliance info. ShowRuinCooldown starts a once-per-second countdown that keeps the dead model up
 * until server time passes the end time, then restores the alive idle state. The coolDowning flag
 * ties the countdown to battle effects, so RmBattlingEffect returns to the dead model while the
 * countdown runs, and OnRecycle stops the countdown before the tile is reused.
 */
using proto_structs;
using UnityEngine;

public class MapTileAllianceBossShell : MapTileShellBase
{
    public TextMesh lblCooldown;
    
    public MapTileModifyColor modifyColorComp;
    public GameObject objAlive;
    public GameObject objDead;
    public Animator animator;

    /// <summary>
    /// The banner's authored local position, captured in Init and used as the start point when
    /// SetMapShowState moves the banner toward bannerCenterPos.
    /// </summary>
    private Vector3 mBannerOriPos;

    #region alliance info
    public GameObject allianceInfo;
    public TextMesh lblAllianceTag;
    public MapAllianceBanner sprAllianceBanner;
    public Vector3 bannerCenterPos;
    public float bannerScaleNear;
    public float bannerScaleFar;
    #endregion

    protected override void Init()
    {
        if (sprAllianceBanner != null)
        {
            mBannerOriPos = sprAllianceBanner.transform.localPosition;
        }
        base.Init();
    }

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.AllianceBoossShell; }
    }

    /// <summary>
    /// Server time at which the current ruin cooldown ends; UpdateCooldown reads it on each tick.
    /// </summary>
    private ulong mEndAt;
    public void SetData(proto_structs.MapBossSummonStrongHold mapData)
    {
        if (mapData == null)
        {
            return;
        }
        string tag = mapData.allianceTag;
        
        SetAllianceInfo(tag, mapData);
    }

    private void SetAllianceInfo(string tag, proto_structs.MapBossSummonStrongHold mapData)
    {
        // No tag means no owning alliance, so both the tag text and the banner are hidden.
        if (string.IsNullOrEmpty(tag))
        {
            allianceInfo.SetActive(false);
            sprAllianceBanner.gameObject.SetActive(false);
        }
        else
        {
            allianceInfo.SetActive(true);
            lblAllianceTag.text = "[" + tag + "]";
            sprAllianceBanner.gameObject.SetActive(true);
            sprAllianceBanner.SetFlagStr(mapData.allianceFlag);
        }
    }

    public void SetCamp(proto_structs.CampType camp)
    {
        if (modifyColorComp)
        {
            modifyColorComp.SetData(camp);
        }
    }

    public override void ShowBattlingEffect()
    {
        base.ShowBattlingEffect();
        objAlive.SetActive(true);
        objDead.SetActive(false);
        animator.Play("attack");
    }

    public override void RmBattlingEffect()
    {
        base.RmBattlingEffect();
        // After a battle the model goes back to the dead state while a ruin countdown is still
        // running.
        if (coolDowning)
        {
            objAlive.SetActive(false);
            objDead.SetActive(true);
        }
        else
        {
            objAlive.SetActive(true);
            objDead.SetActive(false);
            animator.Play("idle");
        }
    }
    
    public override void SetMapShowState(MapView.MapShowState state, float processRate)
    {
        base.SetMapShowState(state, processRate);
        UpdatePosByState(state, processRate, sprAllianceBanner.transform, mBannerOriPos, bannerCenterPos);
        UpdateScaleByState(state, processRate, sprAllianceBanner.transform, bannerScaleNear, bannerScaleFar);
    }

    /// <summary>
    /// True from ShowRuinCooldown until HideCooldown; it picks the model that RmBattlingEffect
    /// restores.
    /// </summary>
    private bool coolDowning;
    public void ShowRuinCooldown(ulong endAtTime)
    {
        mEndAt = endAtTime;
        // An earlier repeating timer is cancelled here before a new one starts; this has to come
        // before the label is activated, because HideCooldown only cancels the timer when the
        // label is active.
        HideCooldown();
        coolDowning = true;
        lblCooldown.gameObject.SetActive(true);
        InvokeRepeating("UpdateCooldown", 0, 1);
        // This immediate tick may find the end time already past and clear coolDowning, in which
        // case the dead model is not shown.
        UpdateCooldown();
        if (coolDowning)
        {
            ShowRuinEffect();
        }
    }

    public void HideCooldown()
    {
        coolDowning = false;
        if (lblCooldown.gameObject.activeSelf)
        {
            lblCooldown.gameObject.SetActive(false);
            CancelInvoke("UpdateCooldown");
        }
    }

    void UpdateCooldown()
    {
        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime > mEndAt)
        {
            RmRuinEffect();
            HideCooldown();
            return;
        }
        // The subtraction cannot go below zero because the branch above returned once server time
        // passed the end; for example, an end of 1000 and a current time of 940 format a remaining
        // 60.
        string countDown = TimeFormatter.FormatH2M2S2Trim((int)(mEndAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
        lblCooldown.text = countDown;
    }

    void ShowRuinEffect()
    {
        objAlive.SetActive(false);
        objDead.SetActive(true);
    }

    void RmRuinEffect()
    {
        objAlive.SetActive(true);
        objDead.SetActive(false);
        animator.Play("idle");
    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        // Stops the repeating countdown so a pooled tile does not keep ticking for its old data.
        HideCooldown();
    }
}
