/*
 * Shows a tournament's rewards as a grid of scaled DropItem icons, five per row. The background
 * and anchor grow by one INTERVAL per extra row, and the two buttons and their labels are then
 * repositioned below the background. Awake caches the starting heights that Resize grows from, so
 * Awake must run before SetRewards.
 */
using System;
using proto_structs;
using UnityEngine;
using System.Collections.Generic;

public class TournamentRewardBoard : MonoBehaviour
{
	const int MAX_SCRAPS_PER_LINE = 5;//每行5个
	const float INTERVAL = 138;
	private const string I18N_REWARD_LIST = "button.tournament_reward";
	private const string I18N_RANK = "button.tournament_leaderboard";

	public UIButton btnAllRewardList;
	public UIButton btnRank;

	public UILabel lblTitle;
	public UILabel lblRank;
	public UILabel lblRewardListBtn;
	public UILabel lblRankBtn;

	public UISprite sprBlackBg;
	public GameObject trScrapRoot;
	public GUIAnchor anchor;

	public GameObject itemTmp;

	public Action hdlBtnAllRewardList;
	public Action hdlBtnRank;

	float initialBgHeight;
	float initialAnchorHeight;

	void Awake()
	{
		initialBgHeight = sprBlackBg.height;
		initialAnchorHeight = anchor.Size.y;
		lblRewardListBtn.text = DI18n.T(I18N_REWARD_LIST);
		lblRankBtn.text = DI18n.T(I18N_RANK);
	}

	public void SetRewards(List<Reward> rewards)
	{
		//删除原来的奖励
        List<GameObject> tmp = new List<GameObject>();
        // Children are collected into a list first and destroyed afterwards, rather than while
        // enumerating the transform.
        foreach (Transform child in trScrapRoot.transform)
        {
            tmp.Add(child.gameObject);
        }
        foreach (var toDelete in tmp)
        {
            toDelete.transform.localScale = Vector3.one;
            Destroy(toDelete);
        }

		Resize(rewards.Count);

		//创建新的奖励
		for(int i = 0; i < rewards.Count; i++)
        {
            int row/*第几行*/ = i / MAX_SCRAPS_PER_LINE;
            int col /*第几个*/ = i % MAX_SCRAPS_PER_LINE;

			var vo = DropItemVO.CreatDropItemVO(rewards[i]);
            var go = Instantiate(itemTmp) as GameObject;
            go.GetComponent<DropItem>().SetData(vo);
            Utils.AddChild(trScrapRoot, go);

			go.transform.localScale = new Vector3(0.65f,0.65f,0.65f);

            //计算每个新奖励的坐标
            go.transform.localPosition = new Vector3(INTERVAL * col, -INTERVAL * row, 0);
		}
	}

	private void Resize (int count)
	{
		// Up to five rewards fit one row, so the starting heights are restored; this also covers
		// zero rewards.
		if(count<=5)
		{
			anchor.Size = new Vector2(anchor.Size.x,initialAnchorHeight);
			anchor.SetDirty();
			sprBlackBg.height = (int)this.initialBgHeight;
			this.Pretty();
		}
		else
		{
			// Integer division counts the extra rows: 6 rewards give 5/5 = 1 extra row, 138
			// taller, and 11 give 10/5 = 2, 276 taller.
			float deltaHeight = (float)INTERVAL * ((count - 1) / 5);
			anchor.Size = new Vector2(anchor.Size.x,initialAnchorHeight + deltaHeight);
			anchor.SetDirty();
			float sprHeight = this.initialBgHeight + deltaHeight;
			sprBlackBg.height = (int)sprHeight;
			this.Pretty();
		}

	}

	private void Pretty ()
	{
		// Buttons and labels are placed relative to half the background height, so they follow its
		// bottom edge as it grows.
		int bgH = sprBlackBg.height;
		lblRankBtn.transform.SetLocalY(-bgH/2 - 65);
		btnRank.transform.SetLocalY(-bgH/2 + 15);
		lblRewardListBtn.transform.SetLocalY(-bgH/2 - 65);
		btnAllRewardList.transform.SetLocalY(-bgH/2 + 15);
	}


		
	public void OnBtnAllRewardListClick()
	{
		if (hdlBtnAllRewardList != null)
		{
			hdlBtnAllRewardList();
		}
	}

	public void OnBtnRankClick()
	{
		if (hdlBtnRank != null)
		{
			hdlBtnRank();
		}
	}
}
