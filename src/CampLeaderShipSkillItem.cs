/*
 * Draws one row of the camp skill list. SetData fixes the parts that do not change: the icon, the
 * name, and the description with the buff strength as a percentage. It then calls UpdateStateInfo,
 * which HeartBeat repeats on each tick to refresh the countdown and the button. The row is in one
 * of three states: waiting for server data with its controls hidden; active while the skill's
 * duration has time left; or inactive, listing the leadership titles that may activate it.
 * Clicking the button passes the skill's camp_skill_name to the handler given to Init.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class CampLeaderShipSkillItem : MonoBehaviour
{
    #region kRASkillBuffIcon
    public UISprite sprSkillIcon;
    #endregion

    #region kRASkillBuffName
    public UILabel lblSkillName;
    #endregion

    #region kRASkillBuffDescribe
    public UILabel lblSkillDesc;
    #endregion

    #region kRASkillBuffSkillInfo
    public UILabel lblSkillNotUsing;
    public UILabel lblSkillUsing;
    #endregion

    #region kRASkillBuffActivate
    public UIButton btnUseSkill;
    public UILabel lblUseSkill;
    #endregion
    #region kRASkillBuffCost
    public UILabel lblConsumeGold;
    public UILabel lblFreeUse;
    #endregion

    #region kRASkillBuffActivateTimeLeft
    public UILabel lblRemainTime;
    #endregion

    #region kRASkillBuffActiveEffect
    public GameObject objSkillEffect;
    #endregion

    #region kRASkillBuffCanUseColor
    public Color colCanUse;
    #endregion

    #region kRASkillBuffCanNotUseColor
    public Color colCanNotUse;
    #endregion
    #region kRASkillBuffContentCanUseColor
    public Color colContentCanUse;
    #endregion
    #region kRASkillBuffContentCanNotUseColor
    public Color colContentCanNotUse;
    #endregion

    /// <summary>
    /// Per-skill state that is built from config and then updated from each server reply; the row
    /// reads it on every state refresh.
    /// </summary>
    public class SkillItemInfo
    {
        public GDSKit.camp_skill skillGds = null;
        public proto_structs.CampSkill skillData = null;  // if null ,not used yet

        /// <summary>
        /// Activations left for the camp; a value above 0 is needed for the button to be enabled.
        /// </summary>
        public uint leftTimes = 0;
        /// <summary>
        /// Gold cost of the next activation; 0 shows the free label instead of a price.
        /// </summary>
        public int skillConsume = 0;
        /// <summary>
        /// Selects kingdom_skill_buff instead of camp_skill_buff when the description is built.
        /// </summary>
        public bool is_capital;

        /// <summary>
        /// Leadership rows whose skill list includes this skill; a player holding one of their
        /// positions may activate it.
        /// </summary>
        public List<GDSKit.camp_leadership> leadershipGdsList = new List<GDSKit.camp_leadership>();

        public bool isWaitServerData = true; // waiting net data when init (lblSkillNotUsing is Empty and lblRemainTime is Empty)
    }

    private Action<int> mSkillUseHdl;
    private SkillItemInfo mSkillInfo= null;
    /// <summary>
    /// Joined leadership titles, built only while this is empty; SetData clears it so a recycled
    /// row does not keep another skill's titles.
    /// </summary>
    private string mCachedCanUseLeadershipName = string.Empty;

    public void Init(Action<int> hdlUseSkill)
    {
        UIEventListener.Get(btnUseSkill.gameObject).onClick = OnUseBtnClicked;
        mSkillUseHdl = hdlUseSkill;
    }

    public void SetData(SkillItemInfo skillInfo)
    {
        this.mCachedCanUseLeadershipName = string.Empty;
        this.mSkillInfo = skillInfo;
        this.sprSkillIcon.spriteName = mSkillInfo.skillGds.camp_skill_icon;
        this.lblSkillName.text = DI18n.T("camp_skill." + mSkillInfo.skillGds.camp_skill_name + ".name");
        var replaceText = DI18n.GetCachedReplaceDic();

        if (skillInfo.is_capital)
        {
            // Only the first buff entry is read. Type 2 reads the buff table's buff_value, and any
            // other type reads general_skill_effect.value. Either value is shown times 100 with a
            // percent sign, e.g. 0.5 becomes 50%.
            if (skillInfo.skillGds.kingdom_skill_buff[0].buff_type == 2)
            {
                GDSKit.buff_table buff = GDSKit.buff_table.GetInstance(skillInfo.skillGds.kingdom_skill_buff[0].buff_id);
                replaceText.Add("buff_value", (buff.buff_value * 100).ToString() + "%");
            }
            else// general_skill_effect table
            {
                GDSKit.general_skill_effect buff = GDSKit.general_skill_effect.GetInstance(skillInfo.skillGds.kingdom_skill_buff[0].buff_id);
                replaceText.Add("buff_value", (buff.value * 100).ToString() + "%");
            }

        }
        else
        {
            // Same lookup as above, but taken from the camp skill buff list.
            if (skillInfo.skillGds.camp_skill_buff[0].buff_type == 2)
            {
                GDSKit.buff_table buff = GDSKit.buff_table.GetInstance(skillInfo.skillGds.camp_skill_buff[0].buff_id);
                replaceText.Add("buff_value", (buff.buff_value * 100).ToString() + "%");
            }
            else// general_skill_effect table
            {
                GDSKit.general_skill_effect buff = GDSKit.general_skill_effect.GetInstance(skillInfo.skillGds.camp_skill_buff[0].buff_id);
                replaceText.Add("buff_value", (buff.value * 100).ToString() + "%");
            }
        }


        this.lblSkillDesc.text = DI18n.T("camp_skill." + mSkillInfo.skillGds.camp_skill_name + ".desc", replaceText);
        this.lblFreeUse.text = DI18n.T("common.free");

        UpdateStateInfo();
    }

    public void HeartBeat()
    {
        this.UpdateStateInfo();
    }

    private void UpdateStateInfo()
    {
        // Between a request and its reply, the labels are blanked and the button, cost and free
        // labels are hidden.
        if (mSkillInfo.isWaitServerData)
        {
            this.lblSkillNotUsing.text = string.Empty;
            lblSkillUsing.gameObject.SetActive(false);
            btnUseSkill.gameObject.SetActive(false);
            lblConsumeGold.gameObject.SetActive(false);
            lblFreeUse.gameObject.SetActive(false);
            this.lblRemainTime.text = string.Empty;
        }
        else
        {
            btnUseSkill.gameObject.SetActive(true);
            // Stays 0 when no skill record came from the server, which puts the row in the
            // inactive state.
            ulong leftTime = 0;
            if (mSkillInfo.skillData != null)
            {
                // The end time is startTime plus camp_skill_duration; e.g. start 1000 and duration
                // 3600 give an end of 4600, and a result above 0 means the skill is active.
                leftTime = App.ProxyMgr.ApplicationProxy.SecondsRemain((ulong)mSkillInfo.skillData.startTime + (ulong)mSkillInfo.skillGds.camp_skill_duration);                 
            }
                     
            bool usedOrNot = leftTime > 0;
            
            // Active: skillData is non-null here, because leftTime can only exceed 0 when it was
            // set.
            if (usedOrNot)
            {
                this.lblRemainTime.gameObject.SetActive(true);
                this.lblRemainTime.text = DI18n.T("dialog.camp_skill.activated_time_left") + ": " + TimeFormatter.FormatH2M2S2Trim((int)leftTime);
                btnUseSkill.isEnabled = false;
                this.lblUseSkill.color = colContentCanNotUse;
                this.lblConsumeGold.gameObject.SetActive(false);
                this.lblFreeUse.gameObject.SetActive(false);
                this.lblUseSkill.text = DI18n.T("button.camp_skill_activated");

                Dictionary<string, object> replace = new Dictionary<string, object>();
                // Shows which position and which player activated the skill, taken from the
                // server's skill record.
                replace.Add("leader_name", CampLeadershipProxy.GetLeadershipName((int)mSkillInfo.skillData.openPosition));
                replace.Add("player_name", mSkillInfo.skillData.openPlayer);

                this.lblSkillUsing.text = DI18n.T("dialog.camp_skill.activated_by", replace);
                this.lblSkillUsing.gameObject.SetActive(true);
                this.lblSkillNotUsing.gameObject.SetActive(false);
                objSkillEffect.SetActive(true);
            }
            else
            {
                string canUseLeadershipStr = string.Empty;
                bool showCanUse = false;
                // Scans every leadership row: showCanUse becomes true if the player's campPosition
                // matches any leader_name.
                for (int i = 0; i < mSkillInfo.leadershipGdsList.Count; i++)
                {
                    var tmpGds = mSkillInfo.leadershipGdsList[i];
                    if ((int)App.ProxyMgr.PlayerProxy.player.campPosition == tmpGds.leader_name)
                    {
                        showCanUse = true;
                    }
                    // Titles are joined with single spaces only on the first pass after SetData;
                    // e.g. two rows give their two titles separated by a space, which is then
                    // cached.
                    if (string.IsNullOrEmpty(mCachedCanUseLeadershipName))
                    {
                        if (i != 0)
                        {
                            canUseLeadershipStr += " ";
                        }

                        canUseLeadershipStr += CampLeadershipProxy.GetLeadershipName(tmpGds.leader_name);
                    }                 
                }

                if (!string.IsNullOrEmpty(canUseLeadershipStr))
                {
                    mCachedCanUseLeadershipName = canUseLeadershipStr;
                }

                objSkillEffect.SetActive(false);
                this.lblRemainTime.gameObject.SetActive(false);
                this.lblUseSkill.text = DI18n.T("button.activate_camp_skill");
                // With uses left, the button is enabled only for a matching position, but the
                // price or free label shows regardless of position.
                if (mSkillInfo.leftTimes > 0)
                {
                    btnUseSkill.isEnabled = showCanUse ? true : false;
                    this.lblUseSkill.color = showCanUse ? colContentCanUse : colContentCanNotUse;
                    if (mSkillInfo.skillConsume > 0)
                    {
                        this.lblConsumeGold.gameObject.SetActive(true);
                        this.lblFreeUse.gameObject.SetActive(false);

                        this.lblConsumeGold.text = mSkillInfo.skillConsume.ToString();
                    }
                    else
                    {
                        this.lblConsumeGold.gameObject.SetActive(false);
                        this.lblFreeUse.gameObject.SetActive(true);
                    }
                }
                else
                {
                    btnUseSkill.isEnabled = false;
                    this.lblUseSkill.color = colContentCanNotUse;
                    this.lblConsumeGold.gameObject.SetActive(false);
                    this.lblFreeUse.gameObject.SetActive(false);
                }


                Dictionary<string, object> replace = new Dictionary<string, object>();
                replace.Add("leader_name", mCachedCanUseLeadershipName);
         
                this.lblSkillNotUsing.gameObject.SetActive(true);
                this.lblSkillUsing.gameObject.SetActive(false);
                this.lblSkillNotUsing.text = DI18n.T("dialog.camp_skill.who_can_activate", replace);
                // The who-can-activate text is colored by whether the current player holds one of
                // those positions.
                this.lblSkillNotUsing.color = showCanUse ? colCanUse : colCanNotUse;
            }
        }
    }

    private void OnUseBtnClicked(GameObject obj)
    {
        // The int camp_skill_name serves as the skill id handed to the use handler.
        mSkillUseHdl(mSkillInfo.skillGds.camp_skill_name);
    }
}
