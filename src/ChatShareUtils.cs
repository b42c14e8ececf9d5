/*
 * Turns received chat protos into display markup with clickable links, and handles clicks on those
 * links. AnalyzeChatMessage picks a branch by message type, rewrites message.text, and appends
 * ShareInfo entries to message.shareInfos. The number N in each [url=N] tag is the index of an
 * entry in shareInfos, so the order of Add calls must match the link numbers written into the
 * text. After the type-specific step, the translated text is scanned for "(x,y)" coordinates,
 * which become extra links numbered after the existing entries. ClickShare later takes one of
 * those entries and opens the matching dialog, map tile, report request or event.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using proto_structs;
using GDSKit;
using UnityEngine;

public class ChatShareUtils
{
    private static Action<object> moveWorldPosEventDefaultAction;

    /// <summary>
    /// Forwards to the chat proxy, passing arguments in the order channel, message, bcb, type,
    /// shareInfo, a null, scb, then fcb; success and failure callbacks therefore reach SendMessage
    /// in the opposite order from this method's parameter list.
    /// </summary>
    public static void ShareToChat(
        ChatMsgType type,
        ChatShareInfo shareInfo,
        string message,
        ChatChannelType channel,
        Action<RpChatMessage> bcb = null,
        Action fcb = null,
        Action scb = null)
    {
        App.ProxyMgr.ChatProxy.SendMessage(channel, message, bcb, type, shareInfo, null, scb, fcb);
    }
        
    /// <summary>
    /// The link numbering assumes message.shareInfos is empty on entry: the first entry added
    /// becomes [url=0], the second [url=1]. A type that matches no branch, or a branch whose
    /// useI18n check fails, leaves text and shareInfos untouched before the translated-text pass.
    /// </summary>
    public static void AnalyzeChatMessage(ChatMessageTrans message)
    {
        // A SHARE_GENERAL message without useI18n matches no later branch, so only the
        // translated-text pass below applies to it.
        if (message.proto.msgType == ChatMsgType.SHARE_GENERAL && message.proto.messageInfo.useI18n)
        {
            var general = string.Empty;
            var dic = new Dictionary<string, object>();
            var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
            for (int i = 0; i < replaceList.Count; i++)
            {
                var reaplce = replaceList[i];
                // Dictionary.Add throws ArgumentException if a replace key appears twice in the
                // list, so duplicate keys from the proto stop the whole analysis.
                if (reaplce.key == "player_name")
                {
                    // The sender name is wrapped in a colour tag, and [-] closes that colour.
                    dic.Add(reaplce.key, "[3688C0FF]" + reaplce.value + "[-]");
                }
                else if (reaplce.key == "general_name")
                {
                    // Only the last general_name value is kept. It is lower-cased to build the
                    // translation key; for example, "Abc" gives "general.abc.name".
                    general = reaplce.value;
                    dic.Add(reaplce.key, "[u][FA7800FF][url=0]" + DI18n.T("general." + general.ToLower() + ".name") + "[/url][-][/u]");
                }
            }
            // The whole translated sentence is wrapped in one colour tag, and the replaces fill
            // its placeholders.
            message.text = "[F91700]" + DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic) + "[-]";
            // Links are added only when a general_name replace was present. [url=0] in the general
            // name refers to the first entry, which carries the general id. The appended [url=1]
            // link refers to the second entry, which has no id.
            if (!string.IsNullOrEmpty(general))
            {
                var shareInfo = new ShareInfo();
                shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;

                shareInfo.type = ChatMsgType.SHARE_GENERAL;
                shareInfo.id = general;

                message.shareInfos.Add(shareInfo);
                message.text += "[u][url=1]" + DI18n.T("dialog.turntable.notification3") + "[/url][-][/u]";

                // This entry leaves id unset, so ClickShare takes its empty-id path and opens the
                // lucky draw instead of a general's details.
                var shareInfo1 = new ShareInfo();
                shareInfo1.sharePlayerId = message.proto.senderPlayerInfo.playerId;
                shareInfo1.type = ChatMsgType.SHARE_GENERAL;
                message.shareInfos.Add(shareInfo1);
            }
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_BATTLEREPORT)
        {
            // Any earlier text is replaced by a single green link built from shareDesc. battleType
            // is stored so that ClickShare can choose between an arena report request and a mail
            // full-report fetch.
            message.text = "[u][00FF00FF][url=0]" + message.proto.messageInfo.shareInfo.shareDesc + "[/url][-][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.battleType = message.proto.messageInfo.shareInfo.reportInfo.battleType;
            shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;

            shareInfo.type = ChatMsgType.SHARE_BATTLEREPORT;
            shareInfo.id = message.proto.messageInfo.shareInfo.shareId;

            message.shareInfos.Add(shareInfo);
        }

        else if (message.proto.msgType == ChatMsgType.SHARE_COORD)
        {
            // shareId packs a tile as x*10000+y. For example, 1230456 gives 1230456/10000f =
            // 123.0456, which floors to 123, and 1230456 % 10000 = 456, which displays as
            // "(123,456)". A non-numeric shareId makes Convert.ToInt32 throw FormatException.
            var wp = Convert.ToInt32(message.proto.messageInfo.shareInfo.shareId);
            // Unlike the report branches, this one appends to the existing text, with shareDesc
            // following the coordinate link.
            message.text = message.text +
                           "[u][00FF00FF][url=0](" +
                           Mathf.FloorToInt(wp / 10000f) +
                           "," +
                           Mathf.FloorToInt(wp % 10000) +
                           ")[/url][-][/u]";
            message.text = message.text + message.proto.messageInfo.shareInfo.shareDesc;
            var shareInfo = new ShareInfo();
            shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;

            shareInfo.type = ChatMsgType.SHARE_COORD;
            shareInfo.id = message.proto.messageInfo.shareInfo.shareId;

            message.shareInfos.Add(shareInfo);
        }

        else if (message.proto.msgType == ChatMsgType.SHARE_ARENAREPORT)
        {
            // Same layout as the battle report branch, but no battleType is stored; ClickShare
            // always fetches arena battle info for this type.
            message.text = "[u][00FF00FF][url=0]" + message.proto.messageInfo.shareInfo.shareDesc + "[/url][-][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;

            shareInfo.type = ChatMsgType.SHARE_ARENAREPORT;
            shareInfo.id = message.proto.messageInfo.shareInfo.shareId;

            message.shareInfos.Add(shareInfo);
        }
        else if (message.proto.msgType == ChatMsgType.TEXT && message.proto.messageInfo.useI18n)
        {
            // Every replace is copied as-is, with no colouring, and no links or share entries are
            // added.
            var dic = new Dictionary<string, object>();
            var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
            for (int i = 0; i < replaceList.Count; i++)
            {
                var reaplce = replaceList[i];
                dic.Add(reaplce.key, reaplce.value);
            }
            message.text = "[F91700]" + DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic) + "[-]";
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_WHEEL_BIG_REWARD)
        {
            // Without useI18n this type gets no type-specific text or entries.
            if (message.proto.messageInfo.useI18n)
            {
                // Only player_name is taken from the replaces; the gift name is built from
                // rewardInfo instead. For example, a reward with num 5 renders as "<item name> X5"
                // inside link 0.
                var dic = new Dictionary<string, object>();
                var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
                for (int i = 0; i < replaceList.Count; i++)
                {
                    var reaplce = replaceList[i];
                    if (reaplce.key == "player_name")
                    {
                        dic.Add(reaplce.key, reaplce.value);
                    }
                }
                var reward = message.proto.messageInfo.shareInfo.rewardInfo;
                dic.Add("gift_name", "[u][url=0]" + ItemUseFunc.GetItemName(reward.type, reward.name) + " X" + reward.num + "[/url][-][/u]");
                message.text = DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic);
                var shareInfo = new ShareInfo();
                shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;

                shareInfo.type = ChatMsgType.SHARE_WHEEL_BIG_REWARD;
                // The first entry carries the reward, so [url=0] shows the item or general. The
                // second entry, added after the [url=1] link, has no reward, and ClickShare sends
                // it to the turntable through a Lua event.
                shareInfo.rewardInfo = reward;

                message.shareInfos.Add(shareInfo);
                message.text += "[u][url=1]" + DI18n.T("dialog.turntable.notification3") + "[/url][-][/u]";

                var shareInfo1 = new ShareInfo();
                shareInfo1.sharePlayerId = message.proto.senderPlayerInfo.playerId;
                shareInfo1.type = ChatMsgType.SHARE_WHEEL_BIG_REWARD;
                message.shareInfos.Add(shareInfo1);
            }
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_BANDIT_BIG_REWARD)
        {
            if (message.proto.messageInfo.useI18n)
            {
                // Mirrors the wheel branch. Here the reward-less second entry makes ClickShare
                // post "showOneArmBandit".
                var dic = new Dictionary<string, object>();
                var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
                for (int i = 0; i < replaceList.Count; i++)
                {
                    var reaplce = replaceList[i];
                    if (reaplce.key == "player_name")
                    {
                        dic.Add(reaplce.key, reaplce.value);
                    }
                }
                var reward = message.proto.messageInfo.shareInfo.rewardInfo;
                dic.Add("gift_name", "[u][url=0]" + ItemUseFunc.GetItemName(reward.type, reward.name) + " X" + reward.num + "[/url][-][/u]");
                message.text = DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic);
                var shareInfo = new ShareInfo();
                shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;

                shareInfo.type = ChatMsgType.SHARE_BANDIT_BIG_REWARD;
                shareInfo.rewardInfo = reward;

                message.shareInfos.Add(shareInfo);
                message.text += "[u][url=1]" + DI18n.T("dialog.turntable.notification3") + "[/url][-][/u]";

                var shareInfo1 = new ShareInfo();
                shareInfo1.sharePlayerId = message.proto.senderPlayerInfo.playerId;
                shareInfo1.type = ChatMsgType.SHARE_BANDIT_BIG_REWARD;
                message.shareInfos.Add(shareInfo1);
            }
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_EQUIPMENT)
        {
            if (message.proto.messageInfo.useI18n)
            {
                // The equipment proto is turned into cache data only to read its name keys. When a
                // prefix key exists, the displayed name is "<prefix> <name>", with both parts
                // translated separately.
                var equipment = App.ProxyMgr.EquipmentProxy.GenEquipmentCacheData(message.proto.messageInfo.shareInfo.equipmentInfo);
                var dic = new Dictionary<string, object>();
                var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;

                for (int i = 0; i < replaceList.Count; i++)
                {
                    var reaplce = replaceList[i];
                    if (reaplce.key == "player_name")
                    {
                        // Only the sender name is kept from the replaces; the equipment
                        // placeholder is filled from the cache data below.
                        dic.Add(reaplce.key, "[3688C0FF]" + reaplce.value + "[-]");
                    }
                }

                var equipmentName = string.Empty;
                if (string.IsNullOrEmpty(equipment.prefixKey))
                {
                    equipmentName = DI18n.T(equipment.nameKey);
                }
                else
                {
                    equipmentName = DI18n.T(equipment.prefixKey) + " " + DI18n.T(equipment.nameKey);
                }

                // [url=0] refers to the entry that carries the equipment proto, which opens the
                // equipment view. The later [url=1] refers to an entry without equipment, which
                // leads to the lucky draw.
                dic.Add("equipment", "[u][FA7800FF][url=0]" + equipmentName + "[/url][-][/u]");

                message.text = "[F91700]" + DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic) + "[-]";

                var shareInfo = new ShareInfo();
                shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;
                shareInfo.type = ChatMsgType.SHARE_EQUIPMENT;
                shareInfo.equipment = message.proto.messageInfo.shareInfo.equipmentInfo;
                message.shareInfos.Add(shareInfo);

                message.text += "[u][url=1]" + DI18n.T("dialog.turntable.notification3") + "[/url][-][/u]";

                var shareInfo1 = new ShareInfo();
                shareInfo1.sharePlayerId = message.proto.senderPlayerInfo.playerId;
                shareInfo1.type = ChatMsgType.SHARE_EQUIPMENT;
                message.shareInfos.Add(shareInfo1);
            }
            else
            {
                // Without i18n, a quality-coloured equipment link is appended to the sender's own
                // text, and only one entry is added.
                var equipment = App.ProxyMgr.EquipmentProxy.GenEquipmentCacheData(message.proto.messageInfo.shareInfo.equipmentInfo);
                var equipmentName = string.Empty;
                if (string.IsNullOrEmpty(equipment.prefixKey))
                {
                    equipmentName = DI18n.T(equipment.nameKey);
                }
                else
                {
                    equipmentName = DI18n.T(equipment.prefixKey) + " " + DI18n.T(equipment.nameKey);
                }

                message.text += "[u]" + Utils.GetQualityColorString(message.proto.messageInfo.shareInfo.equipmentInfo.quality) +
                    "[url=0]" + equipmentName + "[/url][-][/u]";
                var shareInfo = new ShareInfo();
                shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;
                shareInfo.type = ChatMsgType.SHARE_EQUIPMENT;
                shareInfo.equipment = message.proto.messageInfo.shareInfo.equipmentInfo;
                message.shareInfos.Add(shareInfo);
            }
        }
            
        else if (message.proto.msgType == ChatMsgType.SHARE_ALLIANCE_INFO)
        {
            // The text becomes a single "check" link. The translated-text pass below puts the
            // translated text before this link rather than after it.
            message.text = "[u][00FF00FF][url=0]" + DI18n.T("dialog.recruit_message.check") + "[/url][-][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.id = message.proto.messageInfo.shareInfo.shareId;
            shareInfo.type = ChatMsgType.SHARE_ALLIANCE_INFO;
            message.shareInfos.Add(shareInfo);
        }
            
        else if (message.proto.msgType == ChatMsgType.CAMP_LEADER_SIGN)
        {
            // The link is appended without a colour tag, so it closes only [/url] and [/u] and
            // needs no [-].
            message.text += "[u][url=0]" + DI18n.T("dialog.system_chat.go_to_sign_up") + "[/url][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.type = ChatMsgType.CAMP_LEADER_SIGN;
            message.shareInfos.Add(shareInfo);
        }
            
        else if (message.proto.msgType == ChatMsgType.CAMP_LEADER_VOTE)
        {
            message.text += "[u][url=0]" + DI18n.T("dialog.system_chat.go_to_vote") + "[/url][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.type = ChatMsgType.CAMP_LEADER_VOTE;
            message.shareInfos.Add(shareInfo);
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_GENERAL_DETAIL)
        {
            // In this type, shareDesc holds the general id used for the name and quality lookups,
            // while shareId is what ClickShare passes to the shared-detail dialog.
            var general_id = message.proto.messageInfo.shareInfo.shareDesc;
            var generalName = DI18n.T("general." + general_id + ".name");
            var quality = GDSKit.general_stats.GetInstance(general_id).general_quality;
            message.text += "[u]" + Utils.GetQualityColorString(quality) + "[url=0]" + generalName + "[/url][-][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.id = message.proto.messageInfo.shareInfo.shareId;
            shareInfo.type = ChatMsgType.SHARE_GENERAL_DETAIL;
            message.shareInfos.Add(shareInfo);
        }

        else if (message.proto.msgType == ChatMsgType.SHARE_FIRST_RECHARGE || message.proto.msgType == ChatMsgType.SHARE_MONTHLY_CARD || message.proto.msgType == ChatMsgType.SHARE_GROWTH_FUND || message.proto.msgType == ChatMsgType.SHARE_VIP)
        {
            // These four types share one layout and read messageI18nInfo without checking useI18n.
            // ShareInfo.type copies msgType so that ClickShare can route the growth fund to the
            // activity dialog and the others to payment.
            var dic = new Dictionary<string, object>();
            var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
            for (int i = 0; i < replaceList.Count; i++)
            {
                var reaplce = replaceList[i];
                dic.Add(reaplce.key, reaplce.value);
            }
            message.text = "[F91700]" + DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic) + "[-]";
            message.text += "[u][url=0]" + DI18n.T("dialog.turntable.notification3") + "[/url][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.type = message.proto.msgType;
            message.shareInfos.Add(shareInfo);
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_ALLIANCE_JOIN)
        {
            // The text gets no link, yet an entry is still added at index 0. Any coordinate links
            // found later therefore start at [url=1].
            var dic = new Dictionary<string, object>();
            var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
            for (int i = 0; i < replaceList.Count; i++)
            {
                var reaplce = replaceList[i];
                dic.Add(reaplce.key, reaplce.value);
            }
            message.text = "[F91700]" + DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic) + "[-]";

            var shareInfo = new ShareInfo();
            shareInfo.type = message.proto.msgType;
            message.shareInfos.Add(shareInfo);
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_ALLIANCE_UPGRADE)
        {
            // The appended "check" link refers to this entry, whose shareId ClickShare passes to
            // the alliance share dialog.
            var dic = new Dictionary<string, object>();
            var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
            for (int i = 0; i < replaceList.Count; i++)
            {
                var reaplce = replaceList[i];
                dic.Add(reaplce.key, reaplce.value);
            }
            message.text = "[F91700]" + DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic) + "[-]";
            message.text += "[u][00FF00FF][url=0]" + DI18n.T("dialog.recruit_message.check") + "[/url][/u]";

            var shareInfo = new ShareInfo();
            shareInfo.type = message.proto.msgType;
            shareInfo.id = message.proto.messageInfo.shareInfo.shareId;
            message.shareInfos.Add(shareInfo);
        }
        else if (message.proto.msgType == ChatMsgType.SHARE_ALLIANCE_RALLY)
        {
            // The join link's entry carries shareId, which ClickShare posts with the rally-join
            // event.
            var dic = new Dictionary<string, object>();
            var replaceList = message.proto.messageInfo.messageI18nInfo.replaces;
            for (int i = 0; i < replaceList.Count; i++)
            {
                var reaplce = replaceList[i];
                dic.Add(reaplce.key, reaplce.value);
            }
            message.text = "[F91700]" + DI18n.T(message.proto.messageInfo.messageI18nInfo.key, dic) + "[-]";
            message.text += "[u][url=0]" + DI18n.T("dialog.alliance_chat.join_rally") + "[/url][/u]";
            var shareInfo = new ShareInfo();
            shareInfo.type = message.proto.msgType;
            shareInfo.id = message.proto.messageInfo.shareInfo.shareId;
            message.shareInfos.Add(shareInfo);
        }

        // This pass runs for every type, after the branch above, and only when the translated text
        // is non-empty.
        var transText = message.transHelper.Text;
        if (!string.IsNullOrEmpty(transText))
        {
            // Full-width parentheses are turned into ASCII ones so that the coordinate pattern
            // below can match text typed with either form.
            var regexForSearch = @"(（)";
            var replacement = @"(";
            transText = Regex.Replace(transText, regexForSearch, replacement);
            regexForSearch = @"(）)";
            replacement = @")";
            transText = Regex.Replace(transText, regexForSearch, replacement);

            // Matches "(", digits, exactly one non-word character, digits, ")". Both "(123,456)"
            // and "(12 34)" match, but "(1,2,3)" does not.
            regexForSearch = @"\({1}\d+\W{1}\d+\){1}";
            var matchList = Regex.Matches(transText, regexForSearch);
            if (matchList.Count > 0)
            {
                // Each number must be one to four digits standing as a whole word. A five-digit
                // value such as 12345 yields no number, so the count check below fails.
                regexForSearch = @"\b\d{1,4}\b";
                foreach (Match match in matchList)
                {
                    var array = Regex.Matches(match.Value, regexForSearch);
                    // break ends the scan of all remaining matches, not only this one.
                    if (array.Count != 2)
                        break;

                    var x = Convert.ToInt32(array[0].Value);
                    var y = Convert.ToInt32(array[1].Value);
                    // Coordinates above 799 also end the whole scan rather than skipping only this
                    // match.
                    if (x < 0 || y < 0 || x > 799 || y > 799)
                        break;

                    var shareInfo = new ShareInfo();
                    shareInfo.sharePlayerId = message.proto.senderPlayerInfo.playerId;
                    shareInfo.type = ChatMsgType.SHARE_COORD;
                    // Packs the tile in the same x*10000+y form that ClickShare decodes; for
                    // example, (123,456) gives "1230456".
                    shareInfo.id = (x * 10000 + y).ToString();

                    message.shareInfos.Add(shareInfo);
                    // Count-1 taken after the Add is the index of the entry just added. The link
                    // number therefore follows on from any entries the type branch added earlier.
                    replacement = "[u][00FF00FF][url=" + (message.shareInfos.Count - 1) + "]" + match.Value + "[/url][-][/u]";
                    // string.Replace rewrites every occurrence of the matched text, not only the
                    // one at this match's position.
                    transText = transText.Replace(match.Value, replacement);
                }
            }

            // For these three types the type-specific text is a trailing action link, so the
            // translated text goes in front of it. All other types put the translated text after
            // their own text.
            if (message.proto.msgType == ChatMsgType.SHARE_ALLIANCE_INFO
                || message.proto.msgType == ChatMsgType.CAMP_LEADER_VOTE
                || message.proto.msgType == ChatMsgType.CAMP_LEADER_SIGN)
            {
                message.text = transText + " " + message.text;
            }
            else
            {
                message.text = message.text + " " + transText;
            }

            // System messages are coloured as a whole after an inner trim. Both this step and the
            // trim below sit inside the non-empty check, so a message without translated text is
            // left uncoloured and untrimmed.
            if(message.proto.isSystem)
            {
                message.text = "[F91700]" + message.text.Trim() + "[-]";
            }
            if(!string.IsNullOrEmpty(message.text))
            {
                message.text = message.text.Trim();
            }
        }
    }
    /// <summary>
    /// Acts on one entry produced by AnalyzeChatMessage, chosen by the [url=N] index that was
    /// clicked. Types without a branch do nothing.
    /// </summary>
    public static void ClickShare(ShareInfo info)
    {

        if (info.type == ChatMsgType.SHARE_COORD)
        {

            // Reverses the x*10000+y packing with integer division and remainder; for example,
            // 1230456 gives x 123 and y 456. The float cast and floor leave these whole numbers
            // unchanged.
            int tileId = Convert.ToInt32(info.id);
            var coord = new Coord(Mathf.FloorToInt((float)(tileId / 10000)), Mathf.FloorToInt((float)(tileId % 10000)));
            if (App.SceneMgr.IsInMapScene)
            {
                // From the Lod1 view, the map first switches to Lod0 at the tile, and the
                // highlight is shown in the completion callback, after the switch. At other LOD
                // states the map moves there and highlights straight away.
                if (MapView.Current.State == MapView.LodState.Lod1)
                {
                    MapView.Current.SwithToLod0ByCoord(coord, () =>
                    {
                        MapView.Current.ShowHighLight(coord);
                    });
                }
                else
                {
                    MapView.Current.MoveTo(coord);
                    MapView.Current.ShowHighLight(coord);
                }
            }
            else
            {
                // Outside the map scene, the scene switch is asked to focus on the tile, and the
                // highlight waits for the switch's completion callback.
                var arg = new SceneMap.EnterArg();
                arg.action = SceneMap.EnterArg.Action.FocusOnTile;
                arg.coord = coord;
                GameUtils.SwitchToMapScene(arg, null, () =>
                {
                    MapView.Current.ShowHighLight(coord);
                });

            }

            // Posted for every coordinate click, whichever of the three paths above was taken.
            App.EventMgr.Post(EventId.ChatFullMenuClose);
        }
        else if (info.type == ChatMsgType.SHARE_GENERAL)
        {
            // A general id opens that general's detail view. The id-less second link instead goes
            // through the lucky-draw unlock check, which closes chat only when the check passes.
            if (!string.IsNullOrEmpty(info.id))
            {
                App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(info.id));
            }
            else
            {
                if (GameUtils.CheckLuckyDrawUnlockWithToaster())
                {
                    App.EventMgr.Post(EventId.ChatFullMenuClose);
                    GameUtils.ShowLuckDraw(true);
                }
            }
        }
        else if (info.type == ChatMsgType.SHARE_BATTLEREPORT)
        {
            // For arena battles, BattleShareProxy is reset and given the sharer's id before the
            // report-content request is sent with isShare set. Other battle types set the share
            // info without a reset and fetch the report through the mail proxy.
            if (info.battleType == BattleType.BATTLE_TYPE_ARENA)
            {
                var rq = RequestVO.Create<RqGetReportContent>();
                rq.reportNotificationId = string.Empty;
                rq.reportId = info.id;
                rq.isShare = true;

                App.ProxyMgr.BattleShareProxy.Reset();
                var shareInfo = new BattleShareInfo();
                shareInfo.sharePlayerId = info.sharePlayerId;
                App.ProxyMgr.BattleShareProxy.battleShareInfo = shareInfo;

                App.SocketMgr.SendProto(common.RequestId.H_GET_REPORT_CONTENT, rq.rqData.seqNum, rq);
            }
            else
            {
                var shareInfo = new BattleShareInfo();
                shareInfo.sharePlayerId = info.sharePlayerId;
                App.ProxyMgr.BattleShareProxy.battleShareInfo = shareInfo;

                App.ProxyMgr.MailProxy.GetFullReport(info.id);
            }
        }

        else if (info.type == ChatMsgType.SHARE_ARENAREPORT)
        {
            // Here the share state is reset and set only inside the success callback, and playback
            // then reads ArenaProxy.arenaFightInfo at that point.
            var rq = RequestVO.Create<RqArenaBattleInfo>();
            rq.id = info.id;

            SocketMgr.SuccessCallback cb = () =>
            {
                App.ProxyMgr.BattleShareProxy.Reset();
                var shareInfo = new BattleShareInfo();
                shareInfo.sharePlayerId = info.sharePlayerId;
                App.ProxyMgr.BattleShareProxy.battleShareInfo = shareInfo;
                GameUtils.PlaybackArenaBattle(App.ProxyMgr.ArenaProxy.arenaFightInfo, true, true);
            };
            App.SocketMgr.SendProto(common.RequestId.H_GET_ARENA_BATTLE_INFO, rq.rqData.seqNum, rq, true, cb);
        }
        else if (info.type == ChatMsgType.SHARE_EQUIPMENT)
        {
            if (info.equipment != null)
            {
                App.GUIMgr.OpenDialog(GUIDialogId.EquipmentShareShow, info.equipment);
            }
            else
            {
                if (GameUtils.CheckLuckyDrawUnlockWithToaster())
                {
                    App.EventMgr.Post(EventId.ChatFullMenuClose);
                    GameUtils.ShowLuckDraw(true);
                }
            }
        }

        else if (info.type == ChatMsgType.SHARE_WHEEL_BIG_REWARD)
        {
            // A general reward with a name opens general details; if that dialog is already open,
            // it is closed and reopened with WaitForAnimLockOnly. Named fragments and items, and
            // any equipment or equipment fragment, open the item info dialog. Other drop types do
            // nothing. A missing reward means the second, reward-less link was clicked, which
            // opens the turntable.
            if (info.rewardInfo != null)
            {
                var dropItemVO = DropItemVO.CreatDropItemVO(info.rewardInfo, DropItemVO.DropStyle.NoCount, true);

                if (dropItemVO.mDropType == DropItemVO.DropType.GENERAL && !string.IsNullOrEmpty(dropItemVO.mGeneralInfo.name))
                {
                    var dialog = App.GUIMgr.GetDialog(GUIDialogId.GeneralDetail);
                    if (dialog == null)
                    {
                        App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(dropItemVO.mGeneralInfo.name));
                    }
                    else
                    {
                        App.GUIMgr.CloseDialog(GUIDialogId.GeneralDetail);
                        App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(dropItemVO.mGeneralInfo.name), null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    }
                }
                else if ((dropItemVO.mDropType == DropItemVO.DropType.FRAGMENT && !string.IsNullOrEmpty(dropItemVO.mGeneralInfo.name))
                        || (dropItemVO.mDropType == DropItemVO.DropType.ITEM && !string.IsNullOrEmpty(dropItemVO.mItemInfo.itemName))
                        || (dropItemVO.mDropType == DropItemVO.DropType.EQUIPMENT || dropItemVO.mDropType == DropItemVO.DropType.EQUIPMENT_FRAGMENT))
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.ItemInfo, dropItemVO);
                }
            }
            else
            {
                App.EventMgr.PostLuaEvent("gotoLuckyTurnTable", null);
                App.EventMgr.Post(EventId.ChatFullMenuClose);
            }
        }
        else if (info.type == ChatMsgType.SHARE_BANDIT_BIG_REWARD)
        {
            // Same handling as the wheel reward, except that the reward-less link posts
            // "showOneArmBandit".
            if (info.rewardInfo != null)
            {
                var dropItemVO = DropItemVO.CreatDropItemVO(info.rewardInfo, DropItemVO.DropStyle.NoCount, true);

                if (dropItemVO.mDropType == DropItemVO.DropType.GENERAL && !string.IsNullOrEmpty(dropItemVO.mGeneralInfo.name))
                {
                    var dialog = App.GUIMgr.GetDialog(GUIDialogId.GeneralDetail);
                    if (dialog == null)
                    {
                        App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(dropItemVO.mGeneralInfo.name));
                    }
                    else
                    {
                        App.GUIMgr.CloseDialog(GUIDialogId.GeneralDetail);
                        App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(dropItemVO.mGeneralInfo.name), null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    }
                }
                else if ((dropItemVO.mDropType == DropItemVO.DropType.FRAGMENT && !string.IsNullOrEmpty(dropItemVO.mGeneralInfo.name))
                         || (dropItemVO.mDropType == DropItemVO.DropType.ITEM && !string.IsNullOrEmpty(dropItemVO.mItemInfo.itemName))
                         || (dropItemVO.mDropType == DropItemVO.DropType.EQUIPMENT || dropItemVO.mDropType == DropItemVO.DropType.EQUIPMENT_FRAGMENT))
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.ItemInfo, dropItemVO);
                }
            }
            else
            {
                App.EventMgr.PostLuaEvent("showOneArmBandit", null);
                App.EventMgr.Post(EventId.ChatFullMenuClose);
            }
            
        }
            
        else if (info.type == ChatMsgType.SHARE_ALLIANCE_INFO)
        {
            // Alliance info and alliance upgrade both open the alliance share dialog with the
            // shared id.
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceShare, info.id);
        }
        else if (info.type == ChatMsgType.SHARE_ALLIANCE_UPGRADE)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceShare, info.id);
        }
            
        else if (info.type == ChatMsgType.CAMP_LEADER_SIGN)
        {
            // Sign-up and vote links both open the camp leadership view on its elect sub-view.
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.CampLeadershipView, CampLeaderElectView.SubViewType.elect });
        }
            
        else if (info.type == ChatMsgType.CAMP_LEADER_VOTE)
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.CampLeadershipView, CampLeaderElectView.SubViewType.elect });
        }

        else if (info.type == ChatMsgType.SHARE_GENERAL_DETAIL)
        {
            // The dialog receives the shared id together with this callback. The callback requests
            // the shared general's details only when it is given a non-empty string, and it
            // ignores any other argument.
            Action<object> requestDetailAction = (param) =>
            {
                string loc = param as string;
                if (!string.IsNullOrEmpty(loc))
                {
                    App.ProxyMgr.GeneralProxy.RequestSharedGeneralDetail(loc);
                }
            };

            App.GUIMgr.OpenDialog(GUIDialogId.SharedGeneralDetail, new object[] { info.id, requestDetailAction });
        }

        else if (info.type == ChatMsgType.SHARE_FIRST_RECHARGE || info.type == ChatMsgType.SHARE_MONTHLY_CARD || info.type == ChatMsgType.SHARE_VIP)
        {
            // First recharge, monthly card and VIP all open the payment dialog; the growth fund
            // opens its own activity instead.
            App.GUIMgr.OpenDialog(GUIDialogId.Payment, null);
        }
        else if (info.type == ChatMsgType.SHARE_GROWTH_FUND)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.GrowthFund);
        }
        else if (info.type == ChatMsgType.SHARE_ALLIANCE_RALLY)
        {
            // The rally id is posted as an event argument, and no dialog is opened here.
            App.EventMgr.Post(EventId.JoinRallyFromChat, info.id);
        }
    }
}
