/*
 * Fills one row of an alliance member list from an AllianceMember record and reports clicks on it.
 * SetData must run first: it stores the record that OnItemClick later passes to mOnClickHandle. It
 * also decides the highlight and the exile marker each time it runs.
 */
using UnityEngine;
using proto_structs;

public class AllianceMoveCityMemberItem : MonoBehaviour
{
    public UILabel GenralLevel;
    public UISprite GeneralIcon;
    public UILabel GeneralName;
    public UISprite TitleIcon;
    public UILabel TitleName;
    public UILabel Power;
    public UISprite HighlightSpr;

    public GameObject exileBg;
    public UILabel exileLabel;

    public delegate void OnClickDelegate (proto_structs.AllianceMember memberData);

    private AllianceMember mMemberData;
    public OnClickDelegate mOnClickHandle;

    public void SetData(AllianceMember memberData, string selectPlayerId)
    {
        mMemberData = memberData;
        GenralLevel.text = memberData.playerLevel.ToString();
        GeneralIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, memberData.playerIcon);
        GeneralName.text = memberData.playerName;
        Power.text = memberData.power.ToString();
        TitleName.text = AllianceProxy.getTitle(memberData.title);
        TitleIcon.spriteName = AllianceProxy.getTitleIcon(memberData.title);
        // The highlight shows only for the member whose playerId equals selectPlayerId. Every
        // other row hides it explicitly, so a reused row drops an old highlight.
        HighlightSpr.gameObject.SetActive(memberData.playerId == selectPlayerId);

        // Either coordinate above 800 shows the exile marker. For example, (801, 10) shows it and
        // (800, 800) does not.
        if (memberData.x > 800 || memberData.y > 800)
        {
            exileBg.SetActive(true);
            exileLabel.text = DI18n.T("dialog.exile");
        }
        else
        {
            exileBg.SetActive(false);
        }
    }

    public void OnItemClick()
    {
        if (mOnClickHandle != null)
        {
            mOnClickHandle(mMemberData);
        }
    }
}
