/*
 * Shows one alliance leaderboard row. InitBanner must run first: it creates the banner from the
 * template, hooks the name click and fetches the name's drag component, all of which SetData uses.
 * SetData fills the name, declaration, camp icon and banner, then shows either a medal sprite, a
 * rank number or the out-of-leaderboard text. It also stores the alliance ID that the name click
 * passes when it opens the alliance-share dialog.
 */
using UnityEngine;
using proto_structs;


public class RankAllianceInfoItem : MonoBehaviour
{
    /** 玩家/联盟名字 */
    public UILabel lblName;
    /** 联盟排名 */
    public UILabel lblRank;
    public UISprite sprRank;
    public GameObject sprRankRoot;
    /** 阵营 */
    public UILabel lblCamp;
    /** 联盟宣言 */
    public UILabel lblInfo;
    /** 阵营Icon */
    public UISprite sprCampIcon;
    public GameObject bannerRoot;
    private AllianceBanner objFlag;
    public GameObject allianceBannerTemplate;

    /** 排名图标 */
    private string[] rankSpriteNames = { "icon_1st", "icon_2nd", "icon_3rd" };
    /** 排名颜色 */
    private Color[] rankInfoBackColor =
    {
        new Color (1, 0.5882353f, 0),
        new Color (0.7921569f, 0.627451f, 0.36078432f),
        new Color (0.6392157f, 0.5058824f, 0.1764706f)
    };

    private AllianceRankInfo mVO;
    private UIDragScrollView drag_scroll_view;

    public AllianceRankInfo vo
    {
        get { return mVO; }
    }

    string alliance_id = string.Empty;

    public void InitBanner()
    {
        // A new banner is created on every call, so InitBanner should run once per row.
        GameObject obj = UnityEngine.Object.Instantiate(allianceBannerTemplate) as GameObject;
        objFlag = obj.GetComponent<AllianceBanner>();
        Utils.AddChildAndReset(bannerRoot, objFlag.gameObject, true, true);
        UIEventListener.Get(lblName.gameObject).onClick = OnAllianceClick;
        drag_scroll_view = lblName.gameObject.GetComponent<UIDragScrollView>();
    }

    public void SetData(AllianceRankInfo vo)
    {
        // The parent scroll view is looked up on first use, after the row sits under it, so
        // dragging on the name still scrolls the list.
        if (drag_scroll_view.scrollView == null)
        {
            drag_scroll_view.scrollView = this.gameObject.GetComponentInParent<UIScrollView>();
        }

        mVO = vo;
        lblName.text = App.ProxyMgr.RankListProxy.GetAllianceText(vo.tag, vo.name);
        alliance_id = vo.id;
        lblInfo.text = vo.info.ToString();
        // camp is used directly as an index into CampIcon and must be in its range.
        sprCampIcon.spriteName = RankListProxy.CampIcon[vo.camp];
        objFlag.SetFlagStr(vo.flag);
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

    void OnAllianceClick(GameObject obj)
    {
        // Opens the dialog with whatever ID the last SetData stored, which is still empty if no
        // data has been set.
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceShare, alliance_id, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }
}
