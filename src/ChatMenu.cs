/*
 * Renders chat rows and a compact chat strip. ChatMsgVO measures a message once, when it is built,
 * through shared labels held by ChatUtil, storing width, height, wrapped line count and emoji mix.
 * ChatItem.SetData reads those stored sizes to size the bubble, and picks a system layout or a
 * user layout, mirroring the user layout to the right for the local player's own messages. SetData
 * also keeps the sender id and voice id, which the later click handlers use to play voice, open
 * shared items or report the player. ChatMenu keeps simple messages in send order and fills a
 * fixed set of slots, newest first; Init must create the slots before any refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using proto_structs;


public class ChatItem : MonoBehaviour
{
    /// <summary>
    /// Sender of the last user message shown; a system message leaves the previous value in place.
    /// </summary>
    private string mPlayerId;
    public GameObject chatContent;
    public GameObject systemContent;

    //anchors for banner and msg
    public GameObject rootAnchor;
    public UITable topContentTable;
    /// <summary>
    /// Top-row positions for the right-hand layout of own messages and the left-hand layout of
    /// others' messages; both are shifted down 16 units when the VIP sprite is hidden.
    /// </summary>
    public UnityEngine.Vector3 topContentRightPos;
    public UnityEngine.Vector3 topContentLeftPos;
    public UILabel senderName;
    public UILabel campLeadershipName;
    public UISprite campLeaderShipLeft;
    public UISprite campLeaderShipRight;
    public UIWidget campLeadershipRightIcon;
    public UILabel lblPlayerGMTag;
    public UILabel lblLocation;
    public UILabel msg_chat;
    public UISprite campFlag;
    public UISprite senderHead;
    public UILabel timestamp_chat;
    public GUIAnchor textBg_chat;
    public GameObject textBgArrow_chat_my;
    public GameObject textBgArrow_chat_nomy;
    public UIButton btnResend;

    public GameObject allianceBannerAnchor;
    public UILabel lblVIPlevel;
    public UISprite sprVIP;
    public UISprite sprGloryIcon;

    //voice
    public GameObject voiceInfo;
    public UILabel lbVoiceLen;
    public GUIAnchor voiceAnchor;
    public GameObject voiceDot;
    public GUIAnchor voiceDotAnchor;
    public UISpritePlayAnim animCompoment;

    public UILabel msg_system;
    public UILabel timestamp_system;
    public UIWidget msg_system_bg;
    public UISprite system_head;
    public UILabel system_name;

    /// <summary>
    /// Text and bubble colors; bubble color is capital color first, then camp color, then the own
    /// or general default.
    /// </summary>
    public Color myTextColor;
    public Color myMsgColor;
    public Color generalTextColor;
    public Color generalMsgColor;
    public Color campMsgColor;

    public Color CapitalMsgColor;

    /// <summary>
    /// Title colors picked by the leadership config's positive_negative value: 1 uses the positive
    /// color, 2 the negative one.
    /// </summary>
    public Color positivePositionColor;
    public Color negativePositionColor;

    private AllianceBanner banner;
    public AllianceBanner bannerTemplate;
    private ChatMsgVO mVO;
    public ChatMsgVO vo
    {
        get { return mVO; }
    }
    /// <summary>
    /// Set by AddListeners and called with mPlayerId when the head sprite is clicked.
    /// </summary>
    private Action<string> mPlayerClickedHandler;

    /// <summary>
    /// Voice length and id parsed from a voice message as "length|id"; cleared for text messages
    /// and read by OnMessageClicked.
    /// </summary>
    private string voiceLen = string.Empty;
    private string voiceId = string.Empty;

    /// <summary>
    /// Must run before head clicks do anything, since OnPlayerIconClicked ignores clicks while no
    /// handler is stored.
    /// </summary>
    public void AddListeners(Action<string> playerClickHandler)
    {
        mPlayerClickedHandler = playerClickHandler;

        UIEventListener.Get(senderHead.gameObject).onClick = OnPlayerIconClicked;
    }

    /// <summary>
    /// Rebuilds the whole row from a measured message, so one item can be reused for any message.
    /// It resets shared widgets first, then takes the system branch or the user branch, and finally
    /// refreshes layouts. The user branch can return early, see the campFlag checks.
    /// </summary>
    public void SetData(ChatMsgVO chatMsgVO)
    {
        // Hidden for every message; only the branch for others' messages turns it back on.
        sprGloryIcon.gameObject.SetActive(false);
        mVO = chatMsgVO;
        bool isVoice = (mVO.vo.proto.msgType == ChatMsgType.VOICE);
        ChatMessageTrans vo = chatMsgVO.vo;

        // This local GUIAnchor on the item hides the rootAnchor field; later code reaches the
        // field through this.rootAnchor.
        GUIAnchor rootAnchor = this.GetComponent<GUIAnchor>();

        voiceDot.SetActive(false);

        if (ChatUtil.IsSystem(vo.proto))
        {
            //system content
            chatContent.SetActive(false);
            voiceInfo.SetActive(false);
            systemContent.SetActive(true);
            msg_system.text = vo.Text;
            // Messages made only of big emoji get a transparent background, so the emoji stands
            // alone.
            if (mVO.emojiMixType == ChatProxy.EmojiMixType.BigOnly)
            {
                msg_system_bg.alpha = 0;
            }
            else
            {
                msg_system_bg.alpha = 1;
                msg_system_bg.UpdateAnchors();
            }
            system_name.text = DI18n.T("dialog.notice.title");
            timestamp_system.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(vo.proto.sendAt));
            // Row height follows the label after its text is set; for example a 60-unit label
            // makes an 80-unit row.
            rootAnchor.Size = new UnityEngine.Vector2(rootAnchor.Width, msg_system.height + 20);
            system_head.spriteName = "npc_quest_1";
        }
        else
        {
            //user content
            mPlayerId = vo.proto.senderPlayerInfo.playerId;
            int vipLv = App.ProxyMgr.VIPProxy.VIPLevel(vo.proto.senderPlayerInfo.vipExperience);
            if (vipLv == 0)
            {
                Utils.SetActive(sprVIP.gameObject, false);
            }
            else
            {
                Utils.SetActive(sprVIP.gameObject, true);
                lblVIPlevel.text = vipLv.ToString();
            }
            string gmTag = App.ProxyMgr.ChatProxy.GetPlayerGM(mPlayerId);
            if (string.IsNullOrEmpty(gmTag))
            {
                lblPlayerGMTag.gameObject.SetActive(false);
                // Cleared to null so the IsNullOrEmpty checks further down treat the tag as
                // absent.
                lblPlayerGMTag.text = null;
            }
            else
            {
                lblPlayerGMTag.gameObject.SetActive(true);
                // NGUI color markup wraps the tag so only the tag text is tinted.
                lblPlayerGMTag.text = "[59f2de]" + gmTag + "[-]";
            }

            Utils.SetActive(lblLocation.gameObject,false);
            // The resend button shows only while the message is marked as not sent successfully.
            btnResend.gameObject.SetActive(!chatMsgVO.isSuccess);
            chatContent.SetActive(true);
            systemContent.SetActive(false);
            if (!isVoice)
            {
                voiceInfo.SetActive(false);
                msg_chat.text = vo.Text;
                voiceId = string.Empty;
                voiceLen = string.Empty;
            }
            else
            {
                msg_chat.text = string.Empty;
                voiceInfo.SetActive(true);
                // Voice payload is "length|id"; any other shape leaves voiceLen and voiceId with
                // whatever they held before.
                string[] voiceArr = vo.proto.messageInfo.chatMessage.Split('|');
                if (voiceArr.Length == 2)
                {
                    voiceLen = voiceArr[0];
                    voiceId = voiceArr[1];
                    // For example, a length of "7" shows as (7").
                    lbVoiceLen.text = "(" + voiceLen + "\")";
                }
            }
            // The camp enum value is used directly as the index into CampIcon.
            campFlag.spriteName = RankListProxy.CampIcon[(int)vo.proto.senderPlayerInfo.camp];
            senderHead.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, vo.proto.senderPlayerInfo.playerIcon);
            timestamp_chat.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(vo.proto.sendAt));
            //sender
            if (!string.IsNullOrEmpty(vo.proto.senderPlayerInfo.allianceId))
            {
                allianceBannerAnchor.SetActive(true);
                // The banner prefab is added once and then reused on later SetData calls.
                if (banner == null)
                {
                    Utils.AddPrefab(bannerTemplate.gameObject, allianceBannerAnchor, UnityEngine.Vector3.zero);
                    banner = allianceBannerAnchor.GetComponentInChildren<AllianceBanner>();
                }
                if (banner != null)
                {
                    banner.SetFlagStr(vo.proto.senderPlayerInfo.allianceFlag);
                }
            }
            else
            {
                allianceBannerAnchor.SetActive(false);
            }

            //width
            if (!isVoice)
            {
                // A single-line bubble hugs the text plus 20 units, but is never narrower than
                // 175; for example a width of 100 gives 175 and a width of 300 gives 320.
                // Multi-line text uses a fixed 870.
                if (chatMsgVO.lines == 1)
                {
                    textBg_chat.Width = Mathf.Max(mVO.width + 20, 175);
                    textBg_chat.Height = mVO.height;
                }
                else
                {
                    textBg_chat.Width = 870;
                }
            }
            else
            {
                // An unparsable length stays 0 and falls into the 150-unit case.
                int voiceLength = 0;
                int.TryParse(voiceLen, out voiceLength);
                float maxWidth = 350f;
                if (voiceLength <= 3)
                {
                    textBg_chat.Width = 150f;
                }
                else
                {
                    // Each second past 3 adds about 28.57 units, capped at 350; for example 5
                    // seconds gives about 207, and 10 seconds reaches 350.
                    float lenWidth = 150f + (30f / 1.05f) * (voiceLength - 3);
                    if (lenWidth > maxWidth)
                    {
                        lenWidth = maxWidth;
                    }
                    textBg_chat.Width = lenWidth;
                }
            }
            // Row height is the measured text height plus 85 for the header and padding.
            rootAnchor.Size = new UnityEngine.Vector2(rootAnchor.Width, mVO.height + 85);
            bool isCampLeader = vo.proto.senderPlayerInfo.campPosition != CampPosition.POSITION_MASSES;
            bool isCapitalLeader = vo.proto.senderPlayerInfo.capitalPosition != CapitalPosition.CAPITAL_POSITION_MASSES;
            // Special bubble color needs both a leadership post and the config flag
            // camp_specialchat or kingdom_specialchat equal to 1.
            bool isCampChat = isCampLeader && GDSKit.camp_leadership.GetInstance((int)vo.proto.senderPlayerInfo.campPosition).camp_specialchat == 1;
            bool isCapitalChat = isCapitalLeader && GDSKit.kingdom_leadership.GetInstance((int)vo.proto.senderPlayerInfo.capitalPosition).kingdom_specialchat == 1;
            // gm width
            lblPlayerGMTag.ProcessText();
            int gmWidth = lblPlayerGMTag.width;
            
            // Own messages: the layout is mirrored to the right and name, title and banner are
            // hidden.
            if (ChatUtil.IsMine(vo.proto))
            {
                if (!string.IsNullOrEmpty(lblPlayerGMTag.text))
                {
                    if (sprVIP.gameObject.activeSelf)
                    {
                        // The tag moves to the front of its siblings for own messages, and to the
                        // end for others at the SetAsLastSibling call.
                        lblPlayerGMTag.transform.SetAsFirstSibling();

                        int spcaeWidth = 15;
                        lblPlayerGMTag.leftAnchor.SetTarget(sprVIP.transform);
                        lblPlayerGMTag.leftAnchor.relative = 0;
                        // Both anchors target the VIP sprite's left edge, so the tag sits gmWidth
                        // wide and ends 15 units before the sprite; for example gmWidth 60 spans
                        // from 75 to 15 units left of it.
                        lblPlayerGMTag.leftAnchor.absolute = -gmWidth - spcaeWidth;

                        lblPlayerGMTag.rightAnchor.SetTarget(sprVIP.transform);
                        lblPlayerGMTag.rightAnchor.relative = 0;
                        lblPlayerGMTag.rightAnchor.absolute = -spcaeWidth;
                        lblPlayerGMTag.ResetAndUpdateAnchors();
                    }
                    else
                    {
                        // Without a VIP sprite the tag drops its anchors and keeps its own
                        // position.
                        lblPlayerGMTag.SetAnchor((Transform)null);
                        lblPlayerGMTag.ResetAndUpdateAnchors();
                    }
                    // The first child of the tag is taken as its background and re-anchored so it
                    // follows the tag's new size.
                    UISprite bg = lblPlayerGMTag.transform.GetChild(0).GetComponent<UISprite>();

                    if (bg != null)
                    {
                        bg.ResetAndUpdateAnchors();
                    }
                }
                //my
                senderName.gameObject.SetActive(false);
                // Hidden even when the sender has an alliance and the block above enabled it.
                allianceBannerAnchor.SetActive(false);
                campLeadershipName.gameObject.SetActive(false);
                GUIAnchor anchor = msg_chat.GetComponent<GUIAnchor>();
                anchor.UpdateToAnchor();
                anchor.anchorType = GUIAnchor.AnchorType.RightTop;

                topContentTable.pivot = UIWidget.Pivot.TopRight;
                if (!sprVIP.gameObject.activeInHierarchy)
                {
                    UnityEngine.Vector3 modifyPos = new UnityEngine.Vector3(topContentRightPos.x, topContentRightPos.y - 16f, topContentRightPos.z);
                    topContentTable.transform.localPosition = modifyPos;
                }
                else
                {
                    topContentTable.transform.localPosition = topContentRightPos;
                }
                // Repositions at once; the branch for others sets repositionNow, which defers it
                // to the table's next update.
                topContentTable.Reposition();

                // Same as single-line or voice: those right-align against the bubble, while
                // multi-line text stays left-aligned.
                if ((chatMsgVO.lines == 1 && !isVoice) || isVoice)
                {
                    msg_chat.alignment = NGUIText.Alignment.Right;
                    textBg_chat.anchorType = GUIAnchor.AnchorType.RightTop;
                    textBg_chat.Position = new UnityEngine.Vector2(10f, textBg_chat.Position.y);
                }
                else
                {
                    msg_chat.alignment = NGUIText.Alignment.Left;
                }

                //voice
                if (isVoice)
                {
                    voiceAnchor.anchorType = GUIAnchor.AnchorType.RightTop;
                    voiceAnchor.position = new UnityEngine.Vector2(-100f, voiceAnchor.Position.y);
                    voiceDot.SetActive(false);
                    // The wave animation runs only while this voice id is the one playing.
                    if (App.VoiceTalkPlayMgr.IsPlayVoiceData(voiceId))
                    {
                        animCompoment.Play();
                    }
                    else
                    {
                        animCompoment.Stop();
                    }
                }

                UISprite bg_my = textBg_chat.GetComponent<UISprite>();
                UISprite bg_arr_my = textBgArrow_chat_my.GetComponent<UISprite>();
                if (mVO.emojiMixType == ChatProxy.EmojiMixType.BigOnly)
                {
                    bg_my.alpha = 0;
                    bg_arr_my.alpha = 0;
                }
                else
                {
                    bg_my.alpha = 1;
                    bg_arr_my.alpha = 1;
                    bg_my.color = isCapitalChat ? CapitalMsgColor : isCampChat ? campMsgColor : myMsgColor;
                    bg_arr_my.color = isCapitalChat ? CapitalMsgColor : isCampChat ? campMsgColor : myMsgColor;
                }

                textBgArrow_chat_nomy.SetActive(false);
                GUIAnchor anchor_campFlag = campFlag.GetComponent<GUIAnchor>();
                // The side layout below runs only when the item switches sides. An item already
                // laid out for own messages returns here, keeping its earlier anchors and colors
                // and skipping the final voice anchor and layout refresh.
                if (anchor_campFlag.anchorType == GUIAnchor.AnchorType.RightTop)
                {
                    return;
                }
                anchor_campFlag.anchorType = GUIAnchor.AnchorType.RightTop;
                senderHead.GetComponent<GUIAnchor>().anchorType = GUIAnchor.AnchorType.RightTop;
                senderHead.GetComponent<GUIAnchor>().Position = new UnityEngine.Vector2(-15f, 0);

                GUIAnchor rootAnchor_my = this.rootAnchor.GetComponent<GUIAnchor>();
                rootAnchor_my.anchorType = GUIAnchor.AnchorType.RightTop;
                rootAnchor_my.Position = new UnityEngine.Vector2(-196f, rootAnchor_my.Position.y);
                GUIAnchor timeAnchor_my = timestamp_chat.GetComponent<GUIAnchor>();
                timeAnchor_my.anchorType = GUIAnchor.AnchorType.LeftBottom;
                timeAnchor_my.Position = new UnityEngine.Vector2(-5f, 30f);
                timestamp_chat.pivot = UIWidget.Pivot.TopRight;
                msg_chat.color = myTextColor;
                UIButton btn_my = msg_chat.GetComponent<UIButton>();
                btn_my.SetAllStateColor(myTextColor);
            }
            else
            {
                // Others' messages show the glory icon only when featsLevel is not 0.
                sprGloryIcon.gameObject.SetActive(vo.proto.senderPlayerInfo.featsLevel != 0);
                sprGloryIcon.spriteName = (string)App.ProxyMgr.PlayerProxy.GetGloryDat("RankIconS", (int)vo.proto.senderPlayerInfo.featsLevel);
                if (isCapitalLeader)
                {
                    // The title comes from a localization key built from the capital position
                    // number.
                    campLeadershipName.text = DI18n.T("kingdom_leader." + ((int)vo.proto.senderPlayerInfo.capitalPosition) + ".name");

                    if (GDSKit.kingdom_leadership.GetInstance((int)vo.proto.senderPlayerInfo.capitalPosition).positive_negative == 1)
                    {
                        campLeadershipName.color = positivePositionColor;
                        campLeaderShipLeft.color = positivePositionColor;
                        campLeaderShipRight.color = positivePositionColor;
                    }
                    else if (GDSKit.kingdom_leadership.GetInstance((int)vo.proto.senderPlayerInfo.capitalPosition).positive_negative == 2)
                    {
                        campLeadershipName.color = negativePositionColor;
                        campLeaderShipLeft.color = negativePositionColor;
                        campLeaderShipRight.color = negativePositionColor;
                    }
                    campLeadershipName.gameObject.SetActive(true);
                    campLeadershipRightIcon.UpdateAnchors();
                }
                else if (isCampLeader)
                {
                    campLeadershipName.text = CampLeadershipProxy.GetLeadershipName((int)vo.proto.senderPlayerInfo.campPosition);
                    campLeadershipName.color = positivePositionColor; 
                    campLeaderShipLeft.color = positivePositionColor;
                    campLeaderShipRight.color = positivePositionColor;
                    campLeadershipName.gameObject.SetActive(true);
                    campLeadershipRightIcon.UpdateAnchors();
                }
                else
                {
                    campLeadershipName.gameObject.SetActive(false);
                }

                GUIAnchor textAnchor = msg_chat.GetComponent<GUIAnchor>();
                textAnchor.anchorType = GUIAnchor.AnchorType.LeftTop;
                textAnchor.UpdateToAnchor();


                lblPlayerGMTag.transform.SetAsLastSibling();
                if (!string.IsNullOrEmpty(lblPlayerGMTag.text))
                {
                    lblPlayerGMTag.SetAnchor((Transform)null);
                    lblPlayerGMTag.ResetAndUpdateAnchors();

                    UISprite bg = lblPlayerGMTag.transform.GetChild(0).GetComponent<UISprite>();

                    if (bg != null)
                    {
                        bg.ResetAndUpdateAnchors();
                    }
                }

                //general
                senderName.gameObject.SetActive(true);
                senderName.text = ChatUtil.GetColoredName(vo);

                topContentTable.pivot = UIWidget.Pivot.TopLeft;

                // Same 16-unit shift as the own layout when the VIP sprite is hidden.
                if (!sprVIP.gameObject.activeInHierarchy)
                {
                    UnityEngine.Vector3 modifyPos = new UnityEngine.Vector3(topContentLeftPos.x, topContentLeftPos.y - 16f, topContentLeftPos.z);
                    topContentTable.transform.localPosition = modifyPos;
                }
                else
                {
                    topContentTable.transform.localPosition = topContentLeftPos;
                }
                topContentTable.repositionNow = true;
                //voice
                if (isVoice)
                {
                    voiceAnchor.anchorType = GUIAnchor.AnchorType.LeftTop;
                    voiceAnchor.Position = new UnityEngine.Vector2(50f, voiceAnchor.Position.y);
                    // The unplayed dot appears only on others' voice messages that ChatProxy
                    // reports as not yet played.
                    voiceDot.SetActive(App.ProxyMgr.ChatProxy.IsUnPlayVoice(voiceId));
                    voiceDotAnchor.SetDirty();
                    if (App.VoiceTalkPlayMgr.IsPlayVoiceData(voiceId))
                    {
                        animCompoment.Play();
                    }
                    else
                    {
                        animCompoment.Stop();
                    }
                }
                UISprite bg_other = textBg_chat.GetComponent<UISprite>();
                UISprite bg_arr_other = textBgArrow_chat_nomy.GetComponent<UISprite>();
                if (mVO.emojiMixType == ChatProxy.EmojiMixType.BigOnly)
                {
                    bg_other.alpha = 0;
                    bg_arr_other.alpha = 0;
                }
                else
                {
                    bg_other.alpha = 1;
                    bg_arr_other.alpha = 1;
                    bg_other.color = isCapitalChat ? CapitalMsgColor : isCampChat ? campMsgColor : generalMsgColor;
                    bg_arr_other.color = isCapitalChat ? CapitalMsgColor : isCampChat ? campMsgColor : generalMsgColor;
                }

                textBgArrow_chat_my.SetActive(false);
                GUIAnchor anchor_campFlag = campFlag.GetComponent<GUIAnchor>();
                // Like the own layout: an item already laid out on the left returns here and skips
                // the remaining setup and the final refresh.
                if (anchor_campFlag.anchorType == GUIAnchor.AnchorType.LeftTop)
                {
                    return;
                }
                anchor_campFlag.anchorType = GUIAnchor.AnchorType.LeftTop;
                senderHead.GetComponent<GUIAnchor>().anchorType = GUIAnchor.AnchorType.LeftTop;
                senderHead.GetComponent<GUIAnchor>().Position = new UnityEngine.Vector2(15f, 0);

                GUIAnchor rootAnchor_general = this.rootAnchor.GetComponent<GUIAnchor>();
                rootAnchor_general.anchorType = GUIAnchor.AnchorType.LeftTop;
                rootAnchor_general.Position = new UnityEngine.Vector2(168f, rootAnchor_general.Position.y);
                senderName.alignment = NGUIText.Alignment.Left;
                msg_chat.alignment = NGUIText.Alignment.Left;
                GUIAnchor timeAnchor = timestamp_chat.GetComponent<GUIAnchor>();
                timeAnchor.anchorType = GUIAnchor.AnchorType.RightBottom;
                timeAnchor.Position = new UnityEngine.Vector2(5f, 30f);
                timestamp_chat.pivot = UIWidget.Pivot.TopLeft;
                textBg_chat.anchorType = GUIAnchor.AnchorType.LeftTop;
                textBg_chat.Position = new UnityEngine.Vector2(-10f, textBg_chat.Position.y);

                msg_chat.color = generalTextColor;
                UIButton btn_general = msg_chat.GetComponent<UIButton>();
                btn_general.SetAllStateColor(generalTextColor);
            }
        }
        // Reached only when neither side check returned early.
        if (isVoice)
        {
            voiceAnchor.UpdateToAnchor();
        }
        
        rootAnchor.ForceUpdateLayouts(false);
    }

    public void OnPlayerIconClicked(GameObject obj)
    {
        if (mPlayerClickedHandler != null)
        {
            mPlayerClickedHandler(mPlayerId);
        }
    }

    /// <summary>
    /// Voice messages that were sent play on click and clear their unplayed dot. Otherwise the link
    /// under the last touch point is resolved against the visible label.
    /// </summary>
    public void OnMessageClicked()
    {
        bool isVoice = (mVO != null && mVO.vo.proto.msgType == ChatMsgType.VOICE);
        if (isVoice && mVO.isSuccess)
        {
            voiceDot.SetActive(false);
            App.ProxyMgr.ChatProxy.SinglePlayTalk(voiceId);
            return;
        }

        string urlstr = string.Empty;
        if (ChatUtil.IsSystem(mVO.vo.proto))
        {
            urlstr = msg_system.GetUrlAtPosition(UICamera.lastWorldPosition);
        }
        else
        {
            urlstr = msg_chat.GetUrlAtPosition(UICamera.lastWorldPosition);
        }

        if (!string.IsNullOrEmpty(urlstr))
        {
            // Link text must be a decimal index into the message's shareInfos; Convert.ToInt32
            // throws on anything else.
            int urlNum = Convert.ToInt32(urlstr);
            ShareInfo info = mVO.vo.shareInfos[urlNum];
            ChatShareUtils.ClickShare(info);
        }
    }

}

/// <summary>
/// Holds a message with its measured size, so rows can be sized without laying out their label
/// again.
/// </summary>
public class ChatMsgVO
{
    public ChatMessageTrans vo;
    public float width;
    public int height;
    /// <summary>
    /// Count of wrapped lines; 1 selects the bubble width that hugs the text in ChatItem.SetData.
    /// </summary>
    public int lines = 1;
    public bool isSuccess = true;
    public ChatProxy.EmojiMixType emojiMixType;

    /// <summary>
    /// Measures with the shared system or chat label from ChatUtil, so those labels must be set up
    /// before any message is built. Their last state is overwritten on each construction.
    /// </summary>
    public ChatMsgVO(ChatMessageTrans vo, bool isSuccess = true)
    {
        this.vo = vo;
        string original = string.Empty;
        if (ChatUtil.IsSystem(vo.proto))
        {
            ChatUtil.systemLable.Wrap(vo.Text, out original);
            ChatUtil.systemLable.ProcessText();
            width = ChatUtil.systemLable.printedSize.x;
            height = ChatUtil.systemLable.height;
        }
        else
        {
            ChatUtil.chatLable.Wrap(vo.Text, out original);
            ChatUtil.chatLable.ProcessText();
            width = ChatUtil.chatLable.printedSize.x;
            height = ChatUtil.chatLable.height;
        }
        // Lines are counted from the wrapped text; for example "ab\ncd" gives 2.
        lines = original.Split('\n').Length;
        this.isSuccess = isSuccess;
        emojiMixType = App.ProxyMgr.ChatProxy.GetEmojiType(vo.text);
    }
}

/// <summary>
/// Pairs an expression config row with an NGUI symbol, so the sequence "[#name]" in text renders as
/// the configured sprite.
/// </summary>
public class EmojiVO
{
    public GDSKit.chat_expression gdsInfo;
    public BMSymbol emojiInfo;

    public EmojiVO(GDSKit.chat_expression gdsInfo)
    {
        this.gdsInfo = gdsInfo;
        emojiInfo = new BMSymbol();
        emojiInfo.sequence = "[#" + gdsInfo.expression_name + "]";
        emojiInfo.spriteName = gdsInfo.expression_icon;
    }
}

public class ChatMenu : ChromeIconsMenu
{
    public GameObject simpleMsgItemTemplate;
    public GameObject objMsgAnchor;

    #region simpleMsgIcon
    /// <summary>
    /// Number of strip slots created by Init; each is 48 units below the previous one.
    /// </summary>
    private int showCount = 2;
    private int mItemHeight = 48;

    /// <summary>
    /// Simple messages in send order, oldest first; RefreshMsg reads from the end.
    /// </summary>
    public List<SimpleMsgVO> msgs = new List<SimpleMsgVO>();
    private List<SimpleMsgItem> tempList = new List<SimpleMsgItem>();
    public EmojiSprite.EmojiFilter emojiFilter;

    /// <summary>
    /// Builds the open and close slides between a hidden y equal to the anchor height and the
    /// negated current y, reusing the base durations.
    /// </summary>
    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        GUIAnchor parentAnchor = GetComponent<GUIAnchor>();
        openingAnim = new GUIAnchorSlideAnimation(parentAnchor, new UnityEngine.Vector2(parentAnchor.position.x, parentAnchor.height), new UnityEngine.Vector2(parentAnchor.position.x, -parentAnchor.position.y), base.openDuration);
        closingAnim = new GUIAnchorSlideAnimation(parentAnchor, new UnityEngine.Vector2(parentAnchor.position.x, -parentAnchor.position.y), new UnityEngine.Vector2(parentAnchor.position.x, parentAnchor.height), base.closeDuration);
    }

    /// <summary>
    /// Creates showCount copies of the template under objMsgAnchor, hooks the emoji filter to each,
    /// and stacks them from the template's position downward. For example slot 1 sits 48 units
    /// below slot 0.
    /// </summary>
    public void Init()
    {
        GUIAnchor itemAnchor = simpleMsgItemTemplate.GetComponent<GUIAnchor>();
        for (int i = 0; i < showCount; i++)
        {
            GameObject go = UnityEngine.Object.Instantiate(simpleMsgItemTemplate);
            UILabel msgLabel = go.GetComponent<SimpleMsgItem>().msg;
            msgLabel.emojiSprite.emojiFilter += emojiFilter;
            go.SetActive(true);
            tempList.Add(go.GetComponent<SimpleMsgItem>());
            Utils.AddChild(objMsgAnchor, go, true, true);
            go.transform.localPosition = new UnityEngine.Vector3(itemAnchor.Position.x, itemAnchor.Position.y) + new UnityEngine.Vector3(0, -i * mItemHeight, 0);
            go.transform.localScale = UnityEngine.Vector3.one;
        }
        // The template's own label is shared through ChatUtil after its text is processed.
        ChatUtil.simpleMsgLable = simpleMsgItemTemplate.GetComponent<SimpleMsgItem>().msg;
        ChatUtil.simpleMsgLable.ProcessText();
    }

    /// <summary>
    /// Replaces all messages with the given set, ordered by sendAt; equal times keep the
    /// dictionary's enumeration order, since the sort is stable.
    /// </summary>
    public void InitChatMsg(Dictionary<int, ChatMessageTrans> allMsg)
    {
        msgs.Clear();
        List<KeyValuePair<int, ChatMessageTrans>> sortedList = new List<KeyValuePair<int, ChatMessageTrans>>(allMsg);
        Utils.StableSort(sortedList, (a, b) =>
        {
            // The time difference is cast to int to act as the comparison result.
            return (int)(a.Value.proto.sendAt - b.Value.proto.sendAt);
        });
        foreach (KeyValuePair<int, ChatMessageTrans> pair in sortedList)
        {
            msgs.Add(new SimpleMsgVO(ChatUtil.GetSimpleMsg(pair.Value), pair.Value.shareInfos));

        }
        RefreshMsg();
    }

    /// <summary>
    /// Appends at the end without sorting, so the last added message shows as newest whatever its
    /// sendAt.
    /// </summary>
    public void AddMsg(ChatMessageTrans msg)
    {
        msgs.Add(new SimpleMsgVO(ChatUtil.GetSimpleMsg(msg), msg.shareInfos));
        RefreshMsg();
    }

    /// <summary>
    /// Slot 0 gets the newest message, slot 1 the one before, and so on. Unfilled slots get an
    /// empty message; for example one message fills slot 0 and blanks slot 1. Init must run first
    /// so tempList has showCount entries.
    /// </summary>
    public void RefreshMsg()
    {
        int index = 0;
        for (int i = 0; i < Mathf.Min(tempList.Count, msgs.Count); i++)
        {
            tempList[i].SetData(msgs[msgs.Count - 1 - i]);
            index++;
        }
        for (; index < showCount; index++)
        {
            SimpleMsgVO vo = new SimpleMsgVO(string.Empty, null);
            tempList[index].SetData(vo);
        }
    }

    public void OnStartRecordData()
    {
    }

    /// <summary>
    /// Coroutine that waits for the platform microphone prompt, then shows an error dialog if
    /// ChatProxy still reports no microphone access.
    /// </summary>
    private IEnumerator ReqMicrophonAuth()
    {
        yield return Application.RequestUserAuthorization(UserAuthorization.Microphone);
        if (!App.ProxyMgr.ChatProxy.HasMicrophoneAuth)
        {
            App.GUIMgr.OpenConfirmation(DI18n.T("errors.voice.no_access"), null);
        }
    }

    public void OnDialogClosed()
    {
    }

    public void OnDialogOpened()
    {
    }
    #endregion
}
