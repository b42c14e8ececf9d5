/*
 * One score milestone chest: SetData shows its score and switches to the "_open" icon and active
 * background once reached. A click opens the reward dialog with that milestone's rewards, so
 * SetData must run first.
 */
using UnityEngine;
using proto_structs;

public class TournamentScoreRewardItem : MonoBehaviour
{
	public UISprite sprIcon;
    public UISprite sprBg;
	public UISprite sprBgActive;
    public UILabel lblScore;
    public UIButton btnSelf;

	private TournamentScoreReword vo;

	public void SetData(TournamentScoreReword reward, bool isActive)
    {
		vo = reward;

		this.sprIcon.spriteName = isActive? reward.chestIcon + "_open" : reward.chestIcon;
		Utils.SetActive (this.sprBgActive.gameObject, isActive);
    	this.lblScore.text = reward.score.ToString();
    }

	public void OnSelfClicked()
	{
		App.GUIMgr.OpenDialog(GUIDialogId.TournamentScoreReward, vo.rewards, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
	}
}
