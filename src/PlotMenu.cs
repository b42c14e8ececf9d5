/*
 * Shows the side-menu entry for the current story chapter and lets the player open the story or
 * the quest view. InitMenu localizes the fixed labels and wires both buttons. SetData gets a story
 * config and a completed count from a mediator: it tints the background, fills the description and
 * progress, and shows or hides the quest button and its badge. SetArrow shows or hides a shaking
 * guide arrow and ignores calls that repeat the current state.
 */
using UnityEngine;
using proto_structs;
using System.Collections.Generic;

public class PlotMenu : ChromeIconsMenu
{
	public UISprite spriteBack;

	public UILabel labelTitle;
	public UILabel labelDesc;
	public UILabel labelProgress;
	public UIButton buttonClick;

	public GameObject arrow;
	public Vector3 arrowPos;

	public UIButton buttonQuest;
	public UILabel labelQuestCount;
	public UILabel labelBtnQuest;

	/// <summary>
	/// Holds the last state passed to SetArrow, so a repeated call with the same value does
	/// nothing.
	/// </summary>
	private bool isTexArrowShowing;

	public override void InitMenu(Chrome chrome)
	{
		base.InitMenu(chrome);
		Utils.SetActive(arrow, false);

		labelTitle.text = "【" + DI18n.T("button.story") + "】";

		labelBtnQuest.text = DI18n.T("button.quest");

		UIEventListener.Get(buttonClick.gameObject).onClick = OnMenuClick;
		UIEventListener.Get(buttonQuest.gameObject).onClick = OnQuestClick;
	}

	public void SetData(GDSKit.story config, int progress){
		// Becomes true as soon as any quest of the chapter has a reward waiting to be claimed.
		var canClaim = false;
		for(int i = 0; i < config.quest_id.Count; i++){
			var questID = (uint)config.quest_id[i];
			if(App.ProxyMgr.QuestProxy.CanClaim(questID)){
				canClaim = true;
				break;
			}
		}

		// Stays true only if every quest is completed and none is still claimable. An empty quest
		// list leaves it true.
		var isAllCompleted = true;
		for(int i = 0; i < config.quest_id.Count; i++){
			var questID = (uint)config.quest_id[i];
			if(!App.ProxyMgr.QuestProxy.HasCompleted(questID) || App.ProxyMgr.QuestProxy.CanClaim(questID)){
				isAllCompleted = false;
				break;
			}
		}
		// Uses the first color when there is something to claim or nothing left to do, and the
		// second color otherwise.
		spriteBack.color = canClaim || isAllCompleted ? Utils.ParseColorStr("0079297F") : Utils.ParseColorStr("184F6B7A");

		var replacements = new Dictionary<string,object>(){
			{"story_number", config.story_id},
			{"story_title", DI18n.T("dialog.story_" + config.story_id + ".name")}
		};

		labelDesc.text = DI18n.T("button.story.entrance", replacements);
		// Shows the completed count over the number of quests in the chapter; the bracketed markup
		// applies only to the total.
		labelProgress.text = progress.ToString() + "/[F7D08BFF]" + config.quest_id.Count.ToString();

		var isQuestFuncUnlocked = App.ProxyMgr.QuestProxy.IsFuncUnlocked;
		Utils.SetActive(buttonQuest.gameObject, isQuestFuncUnlocked);
		// The badge uses the quest proxy's total count of completed quests, not just this
		// chapter's, and is hidden at zero.
		var count = App.ProxyMgr.QuestProxy.GetCompletedQuestsCount();
		var isVisible = count > 0;
		Utils.SetActive(labelQuestCount.gameObject, isVisible);
		if(isVisible){
			labelQuestCount.text = count.ToString();
		}
	}

	private void OnMenuClick(GameObject go)
	{
		App.EventMgr.PostLuaEvent("plotShow", true);
	}

	private void OnQuestClick(GameObject go)
	{
		var quest = App.ProxyMgr.QuestProxy.GetQuestInMenu();
		App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.QuestView, quest, false);

		var count = App.ProxyMgr.QuestProxy.GetCompletedQuestsCount();
		// After the view opens, hides the quest button if no completed quests remain. The button
		// comes back only on the next SetData while the function is unlocked.
		if(count <= 0){
			Utils.SetActive(buttonQuest.gameObject, false);
		}
	}

	public void SetArrow(bool isShow)
	{
		// The mediator calls this on every heartbeat, so this guard keeps the position reset and
		// the shaking from restarting each time.
		if (isTexArrowShowing == isShow)
			return;

		isTexArrowShowing = isShow;
		if (isShow)
		{
			arrow.transform.localPosition = arrowPos;
			var shaking = arrow.GetComponent<ShakingObj>();
			shaking.StartShaking(ShowFTEArrow.Direction.ToDown);
		}

		Utils.SetActive(arrow, isShow);
	}
}
