/*
 * Shows a PVE tile whose model switches between an alive and a dead object. Battle effects show
 * the alive model playing the attack animation, while ShowRuinCooldown switches to the dead model
 * and updates a countdown label each second against server time until the end time passes, then
 * restores the alive model in idle. The coolDowning flag lets RmBattlingEffect return to whichever
 * model matches the countdown.
 */
using UnityEngine;

public class MapTileShellPVE : MapTileShellBase
{
    public TextMesh lblCooldown;
    public MapTileModifyColor modifyColorComp;
    public GameObject objAlive;
    public GameObject objDead;
    public Animator animator;

    public void SetCamp(proto_structs.CampType camp)
    {
        if (modifyColorComp)
        {
            modifyColorComp.SetData(camp);
        }
    }

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Pve; }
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

    private ulong mEndAt;
    /// <summary>
    /// True while a ruin countdown runs; HideCooldown clears it.
    /// </summary>
    private bool coolDowning = false;
    public void ShowRuinCooldown(ulong endAtTime)
    {
        mEndAt = endAtTime;
        // Stops any earlier countdown first so only one repeating update runs.
        HideCooldown();
        coolDowning = true;
        lblCooldown.gameObject.SetActive(true);
        InvokeRepeating("UpdateCooldown", 0.0f, 1.0f);
        // Ticks at once; if the end time has already passed, this clears coolDowning and the dead
        // model is not shown.
        UpdateCooldown();

        if (coolDowning)
        {
            ShowRuinEffect();
        }
    }

    public void HideCooldown()
    {
        coolDowning = false;
        // The repeating call is cancelled only while the label is active, which is while a
        // countdown runs.
        if (lblCooldown.gameObject.activeSelf)
        {
            lblCooldown.gameObject.SetActive(false);
            CancelInvoke("UpdateCooldown");
        }
    }

    void UpdateCooldown()
    {
        // Once server time is past the end, the countdown stops; otherwise the remaining seconds
        // are shown.
        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime > mEndAt)
        {
            RmRuinEffect();
            HideCooldown();
            return;
        }
        lblCooldown.text = TimeFormatter.FormatH2M2S2Trim((int)(mEndAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
    }

    private void ShowRuinEffect()
    {
        objAlive.SetActive(false);
        objDead.SetActive(true);
    }

    private void RmRuinEffect()
    {
        objAlive.SetActive(true);
        objDead.SetActive(false);
        animator.Play("idle");
    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        HideCooldown();
    }
}
