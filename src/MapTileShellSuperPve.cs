/*
 * Switches a PVE monster tile between an alive and a dead look. Battles play the attack animation.
 * ShowRuinCooldown shows the dead object with a countdown that UpdateCooldown refreshes every
 * second; once server time passes the end time, the idle monster is restored. coolDowning is the
 * shared flag that tells RmBattlingEffect which look to return to after a battle.
 */
using UnityEngine;

public class MapTileShellSuperPVE : MapTileShellBase
{
    public TextMesh lblCooldown;
    public MapTileModifyColor modifyColorComp;
    public GameObject objAlive;
    public GameObject objDead;
    public Animator animator;

    private ulong mEndAt;
    private bool coolDowning;

    public void SetCamp(proto_structs.CampType camp)
    {
        if (modifyColorComp)
        {
            modifyColorComp.SetData(camp);
        }
    }

    override public MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Pve; }
    }

    public override void ShowBattlingEffect()
    {
        base.ShowBattlingEffect();
        this.objAlive.SetActive(true);
        this.objDead.SetActive(false);
        this.animator.Play("attack");
    }

    public override void RmBattlingEffect()
    {
        base.RmBattlingEffect();

        // After a battle the tile goes back to the dead look while a ruin countdown runs,
        // otherwise to the alive, idle one.
        if (coolDowning)
        {
            this.objAlive.SetActive(false);
            this.objDead.SetActive(true);
        }
        else
        {
            this.objAlive.SetActive(true);
            this.objDead.SetActive(false);
            animator.Play("idle");
        }
        
    }

    public void ShowRuinCooldown(ulong endAtTime)
    {
        this.mEndAt = endAtTime;

        // Resets any earlier countdown first, so only one repeating UpdateCooldown invoke is
        // active.
        this.HideCooldown();
        this.coolDowning = true;
        this.lblCooldown.gameObject.SetActive(true);
        InvokeRepeating("UpdateCooldown", 0, 1);
        // Runs at once, so an end time already in the past clears coolDowning here and the check
        // below skips the dead look.
        this.UpdateCooldown();

        if (this.coolDowning)
        {
            ShowRuinEffect();
        }
    }

    public void HideCooldown()
    {
        coolDowning = false;
        if (this.lblCooldown.gameObject.activeSelf)
        {
            this.lblCooldown.gameObject.SetActive(false);
            CancelInvoke("UpdateCooldown");
        }
    }

    private void UpdateCooldown()
    {
        // Example: with mEndAt 1000 and server time 940 the label shows 60 formatted by
        // FormatH2M2S2Trim; once server time exceeds 1000 the monster is restored and the repeat
        // cancelled.
        if (App.ProxyMgr.ApplicationProxy.CurrentServerTime > this.mEndAt)
        {
            RmRuinEffect();
            HideCooldown();
            return;
        }
        this.lblCooldown.text = TimeFormatter.FormatH2M2S2Trim((int)(this.mEndAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime));
    }

    private void ShowRuinEffect()
    {
        this.objAlive.SetActive(false);
        this.objDead.SetActive(true);
    }
    private void RmRuinEffect()
    {
        this.objAlive.SetActive(true);
        this.objDead.SetActive(false);
        this.animator.Play("idle");
    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        this.HideCooldown();
    }
}
