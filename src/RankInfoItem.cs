/*
 * Shows one player leaderboard row. AddListener must run before SetData, since it hooks the name
 * and alliance clicks and fetches the two drag components that SetData uses; SetData itself
 * creates the banner through initBanner on first use. SetData fills the name, declaration,
 * alliance text and camp icon, shows the alliance banner only for players with an alliance tag,
 * and picks a medal sprite, a rank number or the out-of-leaderboard text. Name clicks go to the
 * caller's handler with the player ID; alliance clicks open the alliance-share dialog.
 */
using UnityEngine;
using proto_structs;
using System;


public class RankInfoItem : MonoBehaviour
{
    /** 玩家名字 */
    public UILabel lblName;
    /** 玩家排名 */
    public UILabel lblRank;
    public UISprite sprRank;
    public GameObject sprRankRoot;
    /** 玩家联盟 */
    public UILabel lblAlliance;
    /** 玩家宣言 */
    public UILabel lblInfo;
    /** 玩家阵营 */
    public UILabel lblCamp;
    /** 阵营图标 */
    public UISprite sprCampIcon;
    public GameObject bannerRoot;
    private AllianceBanner objFlag;
    public GameObject allianceBannerTemplate;

    private RpPlayerRankInfo mVO;

    /** 排名图标 */
    private string[] rankSpriteNames = { "icon_1st", "icon_2nd", "icon_3rd" };

    /** 排名颜色 */
    private Color[] rankInfoBackColor =
    {
        new Color (1, 0.5882353f, 0),
        new Color (0.7921569f, 0.627451f, 0.36078432f),
        new Color (0.6392157f, 0.5058824f, 0.1764706f)
    };

    public RpPlayerRankInfo vo
    {
        get { return mVO; }
    }

    string alliance_id = string.Empty;

    private UIDragScrollView drag_scroll_view_name;
    private UIDragScrollView drag_scroll_view_alliance;

    /// <summary>
    /// Set by the owner of the row; when it is null a name click does nothing.
    /// </summary>
    public System.Action<string> hdlOnPlayerNameClicked;

    public void initBanner()
    {
        // Creates the banner only once, so SetData can call this on every refresh of a reused row.
        if (objFlag == null)
        {
            GameObject obj = UnityEngine.Object.Instantiate(allianceBannerTemplate) as GameObject;
            objFlag = obj.GetComponent<AllianceBanner>();
            Utils.AddChildAndReset(bannerRoot, objFlag.gameObject, true, true);
        }
    }
    public void AddListener()
    {
        UIEventListener.Get(lblName.gameObject).onClick = OnPlayerNameClicked;
        UIEventListener.Get(lblAlliance.gameObject).onClick = OnAllianceClick;
        drag_scroll_view_name = lblName.gameObject.GetComponent<UIDragScrollView>();
        drag_scroll_view_alliance = lblAlliance.gameObject.GetComponent<UIDragScrollView>();
    }

    public void SetData(RpPlayerRankInfo vo)
    {
        // 初始化参数
        initBanner();
        // Both drag components get the parent scroll view on first use, so dragging on the name or
        // alliance label still scrolls the list.
        if (drag_scroll_view_alliance.scrollView == null)
        {
            drag_scroll_view_alliance.scrollView = this.gameObject.GetComponentInParent<UIScrollView>();
        }

        if (drag_scroll_view_name.scrollView == null)
        {
            drag_scroll_view_name.scrollView = this.gameObject.GetComponentInParent<UIScrollView>();
        }

        mVO = vo;
        alliance_id = vo.allianceId;

        lblName.text = vo.name;

        // 如果有联盟旗子
        if (!string.IsNullOrEmpty(vo.allianceTag))
        {
            objFlag.gameObject.SetActive(true);
            objFlag.SetFlagStr(vo.allianceFlag);
        }
        else
        {
            objFlag.gameObject.SetActive(false);
        }

        lblInfo.text = vo.info.ToString();

        lblAlliance.text = App.ProxyMgr.RankListProxy.GetAllianceText(vo.allianceTag, vo.allianceName);

        // 设置阵营
        sprCampIcon.spriteName = RankListProxy.CampIcon[vo.camp];

        // Ranks above 2000 or below 1 show the out-of-leaderboard text, 4 to 2000 show the number, and 1 to 3
        // use the medal sprite at index rank - 1.
        if (vo.rank > 2000 || vo.rank < 1)
        {
            lblRank.gameObject.SetActive(true);
            sprRankRoot.gameObject.SetActive(false);

            lblRank.text = DI18n.T("common.out_of_leaderboard");
        }
        else
        {
            if (vo.rank > 3)
            {
                lblRank.gameObject.SetActive(true);
                sprRankRoot.gameObject.SetActive(false);

                lblRank.text = vo.rank.ToString();
            }
            else
            {
                lblRank.gameObject.SetActive(false);
                sprRankRoot.gameObject.SetActive(true);
                sprRank.spriteName = rankSpriteNames[vo.rank - 1];
            }
        }
    }

    public void OnPlayerNameClicked(GameObject obj)
    {
        if (hdlOnPlayerNameClicked != null)
        {
            // mVO must have been set by SetData before the name is clicked.
            hdlOnPlayerNameClicked(mVO.playerId);
        }
    }

    public void OnAllianceClick(GameObject obj)
    {
        // Players without an alliance have no ID, so the click is ignored instead of opening an
        // empty alliance dialog.
        if (string.IsNullOrEmpty(alliance_id))
        {
            return;
        }
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceShare, alliance_id, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }

}
