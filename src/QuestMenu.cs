/*
 * A side menu that previews the quest chosen for it. InitMenu builds the slide animations, parses
 * the done background color, hides the menu while the player's city is in battle and sets up the
 * story button. SetQuestLookData fills the name, progress and background and picks the claim or
 * guide button from a quest. UpdateFinishedCount shows the completed-quest counter, and SetArrow
 * turns the shaking guide arrow on or off. QuestMenuMediator makes these calls in response to
 * quest events and heartbeats.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PCustomDataType = System.UInt64;

public class QuestMenu : ChromeIconsMenu
{
    public UILabel qName;
    public UILabel progress;
    public UISprite sprNpcIcon;
    public UIButton btnClaim;
    public UIButton btnGuide;
    public GameObject showQuestLookObj;
    public GameObject texArrow;
    public Color doneColor;
    public int effectOffset = 20;
    public Vector3 arrowPos;
    public UISprite sprBackGround;
    public UISprite sprClaim;

    public UIButton buttonPlotLocked;
    public UILabel labelPlotLocked;

    public Color sprDoneColor;
    public UILabel lable_finished_quest_count_; 
    public GameObject finished_quest_tip_root_; 

    private Color bgDoneColor;
    private Color bgNormalColor;
    private bool isTexArrowShowing;

    public string strHexColorBg = "#0079297F";

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        GUIAnchor anchor = GetComponent<GUIAnchor>();

        //-(Anchor坐标差+效果便宜量) ； -(Anchor坐标差+效果便宜量)
        Vector2 pos;
        // The closed position lies left of the open one by the anchor width plus effectOffset. A
        // width of 300 with the default offset of 20 gives x = -320, and opening slides to x = 0
        // at the same y.
        pos.x = -anchor.width - effectOffset;
        pos.y = anchor.Position.y;

        openingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(),
                        pos, new Vector2(0f, pos.y), openDuration);
        closingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(),
                        new Vector2(0f, pos.y), pos, closeDuration);

        sprNpcIcon.spriteName = "npc_quest_1";
        Utils.SetActive(texArrow, false);

        //背景颜色
        bgNormalColor = sprBackGround.color;
        // bgNormalColor is read from the sprite before any quest recolors it, so SetQuestLookData
        // can restore it for unfinished quests.
        if (!ColorUtility.TryParseHtmlString(strHexColorBg, out bgDoneColor))
        {
            Debug.LogError(" HexColor 输入格式有误 ！！！颜色修正为绿色 ！！！");
            bgDoneColor = Color.green;
        }

        sprClaim.color = sprDoneColor;

        this.gameObject.SetActive(!App.ProxyMgr.BattleProxy.IsSelfCityInBattle());

        //!Plote
        labelPlotLocked.text = DI18n.T("button.story");

        // The story button shows only outside FTE while fewer than 8 chapters are completed.
        // OnResume repeats this check.
        var locked = AppEnv.IsFTE == false && App.ProxyMgr.PlayerProxy.player.completedChapter < 8u;
        ShowPlotLockedButton(locked);
    }

    public override IEnumerator Close()
    {
        // A menu that was never opened skips the base closing animation.
        if (!_opened)
            yield break;

        yield return base.Close();
    }


    public override void OnResume()
    {
        base.OnResume();

        //!Plote
        var locked = AppEnv.IsFTE == false && App.ProxyMgr.PlayerProxy.player.completedChapter < 8u;
        ShowPlotLockedButton(locked);
    }

    public void UpdateFinishedCount()
    {
        int count = App.ProxyMgr.QuestProxy.GetCompletedQuestsCount();

        // The tip appears at 3 completed quests, the same count at which the mediator claims all
        // rewards with one request.
        bool need_show_tip = count >= 3;
        finished_quest_tip_root_.SetActive(need_show_tip);
        lable_finished_quest_count_.text = count.ToString();
    }

    /// <summary>
    /// 设置展示Quest信息
    /// </summary>
    /// <param name="q"></param>
    public void SetQuestLookData(Quest q)
    {
        // A null quest clears the texts and hides both buttons but leaves the background color as
        // it was.
        if (q == null)
        {
            qName.text = string.Empty;
            btnClaim.gameObject.SetActive(false);
            btnGuide.gameObject.SetActive(false);
            progress.text = string.Empty;
        }
        else
        {
            qName.text = QuestHelper.GetQuestName(q.questGDS);
            btnClaim.gameObject.SetActive(q.isCompleted);
            btnGuide.gameObject.SetActive(!q.isCompleted && q.questGDS.is_guide == 1);
            if (q.isCompleted)
            {
                sprBackGround.color = bgDoneColor;
            }
            else
            {
                sprBackGround.color = bgNormalColor;
            }
            string[] p = q.progress.Split('/');
            if (p.Length == 2)
            {
                progress.color = Color.white;

                // Both halves must be integers for Convert.ToInt32. "3/5" gets the two color tags
                // on a white base, while "5/5" or "6/5" shows as plain text in doneColor.
                int p_1 = Convert.ToInt32(p[0]);
                int p_2 = Convert.ToInt32(p[1]);
                if (p_1 < p_2)
                {
                    string pk_1 = "[c4b596]" + p[0] + "[-]";
                    string pk_2 = "[f0c067]" + "/" + p[1] + "[-]";
                    progress.text = pk_1 + pk_2;
                }
                else
                {
                    progress.text = q.progress;
                    progress.color = this.doneColor;
                }
            }
        }
    }

    /// <summary>
    /// 设置箭头是否展示
    /// </summary>
    public void SetArrow(bool isShow)
    {
        // Returning when the state is unchanged stops repeated heartbeat calls from restarting the
        // shake and resetting the arrow position.
        if (isTexArrowShowing == isShow)
            return;

        isTexArrowShowing = isShow;
        if (isShow)
        {
            texArrow.transform.localPosition = arrowPos;
            texArrow.GetComponent<ShakingObj>().StartShaking(ShowFTEArrow.Direction.ToDown);
        }

        Utils.SetActive(texArrow, isShow);
    }


    /// <summary>
    /// 剧情锁
    /// </summary>
    /// <param name="state"></param>
    public void ShowPlotLockedButton(bool state)
    {
        buttonPlotLocked.gameObject.SetActive(state);
    }
}
