/*
 * Checks at run time that each posted event carries the kind of parameter its id expects, and logs
 * an error when it does not. Start fills _eventType, which maps the integer value of each EventId
 * to the required parameter type; a null type means the event must be posted with no parameter.
 * Only after the map is complete does Start attach CheckEventParam to App.EventMgr.PostHandler.
 * From then on each post hands its id and parameter to CheckEventParam, which looks up the id and
 * compares it with the parameter's runtime type. The check only writes to the Unity log; it
 * returns nothing and throws nothing of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class EventCheckModule : Module
{
    /// <summary>
    /// Keyed by (int)EventId, so CheckEventParam casts the id the same way before looking it up. An
    /// id present with a null value is not the same as a missing id: the first demands a null
    /// parameter, the second logs "not Register".
    /// </summary>
    Dictionary<int, System.Type> _eventType = new Dictionary<int, Type>();

    public EventCheckModule()
    {

    }

    /// <summary>
    /// Entries may come in any order, since the dictionary keeps none. Dictionary.Add throws
    /// ArgumentException on a key already present, so each id may be listed only once. A repeated
    /// id would abort Start before the subscription at the end and leave every event unchecked. A
    /// new EventId needs an entry here, or each post of it logs an error.
    /// </summary>
    void Start()
    {
        // A null value means posts of this id must pass a null parameter; any object, even an
        // empty string or a boxed zero, is reported as "should Be null".
        _eventType.Add(5, null);
        _eventType.Add(6, null);
        _eventType.Add(7, null);
        _eventType.Add(8, null);
        // A bool entry needs a boxed bool. Posting the int 1 or the string "true" fails the type
        // comparison and logs "not match", and posting null logs "should NOT be null".
        _eventType.Add(9, typeof(bool));
        _eventType.Add(10, typeof(bool));
        _eventType.Add(11, null);
        _eventType.Add(12, null);
        _eventType.Add(13, null);
        _eventType.Add(14, null);
        _eventType.Add(15, null);
        _eventType.Add(16, null);
        _eventType.Add(17, null);
        _eventType.Add(18, null);
        _eventType.Add(19, null);
        _eventType.Add(20, null);
        _eventType.Add(21, null);
        // string is sealed, so only an actual string passes; a char or a StringBuilder does not.
        _eventType.Add(22, typeof(string));
        _eventType.Add(23, null);
        _eventType.Add(24, null);
        _eventType.Add(25, null);
        // Ids are dictionary keys, not positions, so gaps and out-of-order values such as these
        // make no difference to lookup.
        _eventType.Add(275, null);
        _eventType.Add(276, null);
        _eventType.Add(277, null);
        _eventType.Add(35, null);
        _eventType.Add(36, null);
        _eventType.Add(26, null);
        _eventType.Add(33, null);
        _eventType.Add(34, null);
        // typeof(object) accepts any non-null parameter, because every other runtime type, boxed
        // value types included, is a subclass of object; null is still reported.
        _eventType.Add(27, typeof(object));
        _eventType.Add(30, typeof(object));
        _eventType.Add(28, null);
        _eventType.Add(29, null);
        // Message types pass when the parameter is that class or derives from it, through the
        // IsSubclassOf test in CheckEventParam.
        _eventType.Add(31, typeof(proto_structs.Realm));
        _eventType.Add(32, typeof(proto_structs.Realm));
        _eventType.Add(1, null);
        // An int entry matches only a boxed int. A uint, long, short or enum value with the same
        // number is a different runtime type and logs a mismatch.
        _eventType.Add(3, typeof(int));
        _eventType.Add(4, null);
        _eventType.Add(39, typeof(proto_structs.RpLoginData));
        _eventType.Add(40, null);
        _eventType.Add(41, null);
        _eventType.Add(42, null);
        _eventType.Add(43, null);
        _eventType.Add(44, null);
        _eventType.Add(37, typeof(proto_structs.RpCampStatusList));
        // Generic entries match only the same closed type. A Tupple<CampType, int> posted here
        // fails because the type arguments are compared exactly, not by whether the values would
        // fit.
        _eventType.Add(38, typeof(Tupple<proto_structs.CampType, uint>));
        _eventType.Add(46, typeof(bool));
        _eventType.Add(50, typeof(Coord));
        _eventType.Add(51, typeof(Tupple<Coord, Coord>));
        _eventType.Add(52, typeof(TileData));
        _eventType.Add(53, null);
        _eventType.Add(54, null);
        _eventType.Add(55, null);
        _eventType.Add(57, null);
        _eventType.Add(56, null);
        _eventType.Add(64, null);
        _eventType.Add(58, null);
        _eventType.Add(115, null);
        // For a delegate type the parameter must be an instance of that delegate type. A method or
        // lambda converted to BattleEndCallback passes, but a different delegate type with the
        // same signature does not.
        _eventType.Add(116, typeof(BattleSpectatorModule.BattleEndCallback));
        _eventType.Add(117, typeof(proto_structs.Battle));
        _eventType.Add(118, typeof(BattleSpectatorArg));
        _eventType.Add(119, null);
        _eventType.Add(120, null);
        _eventType.Add(121, null);
        _eventType.Add(65, null);
        _eventType.Add(66, null);
        _eventType.Add(67, null);
        _eventType.Add(68, null);
        _eventType.Add(69, null);
        _eventType.Add(70, null);
        _eventType.Add(71, typeof(proto_structs.RpPlayerDetailInfo));
        _eventType.Add(72, typeof(proto_structs.RpCheckPlayerName));
        _eventType.Add(73, typeof(proto_structs.RpPlayerInfo));
        _eventType.Add(74, null);
        _eventType.Add(75, typeof(int));
        _eventType.Add(76, typeof(proto_structs.RpCityBroken));
        _eventType.Add(77, null);
        _eventType.Add(59, typeof(string));
        _eventType.Add(60, typeof(string));
        _eventType.Add(63, typeof(string));
        _eventType.Add(61, typeof(JobVO));
        _eventType.Add(62, null);
        _eventType.Add(105, typeof(BattleUIData));
        _eventType.Add(106, null);
        _eventType.Add(107, null);
        _eventType.Add(108, null);
        _eventType.Add(109, null);
        _eventType.Add(110, null);
        _eventType.Add(111, null);
        // Array entries compare the array type itself: a float[] passes, while a List<float> or a
        // double[] does not.
        _eventType.Add(112, typeof(float[]));
        _eventType.Add(113, typeof(bool));
        _eventType.Add(114, null);
        _eventType.Add(79, null);
        _eventType.Add(80, null);
        _eventType.Add(78, typeof(bool));
        _eventType.Add(81, null);
        _eventType.Add(82, null);
        _eventType.Add(83, null);
        _eventType.Add(84, null);
        _eventType.Add(85, null);
        _eventType.Add(86, null);
        _eventType.Add(87, null);
        _eventType.Add(88, typeof(string));
        _eventType.Add(89, null);
        _eventType.Add(90, null);
        _eventType.Add(91, typeof(Tupple<bool, string>));
        _eventType.Add(92, null);
        // uint entries reject a plain int argument. Posting 5 boxes an Int32, whose type is not
        // UInt32, so the value has to be cast to uint before posting.
        _eventType.Add(93, typeof(uint));
        _eventType.Add(94, typeof(Tupple<ulong, ulong>));
        _eventType.Add(96, null);
        _eventType.Add(98, typeof(List<string>));
        _eventType.Add(97, typeof(proto_structs.MailContent));
        _eventType.Add(99, typeof(proto_structs.ReportContent));
        _eventType.Add(100, null);
        _eventType.Add(95, null);
        _eventType.Add(101, typeof(proto_structs.RpClaimMailRewards));
        _eventType.Add(166, null);
        _eventType.Add(167, null);
        _eventType.Add(168, null);
        _eventType.Add(169, typeof(int));
        _eventType.Add(170, typeof(proto_structs.RpClaimedQuests));
        _eventType.Add(104, null);
        _eventType.Add(102, null);
        _eventType.Add(103, null);
        // Enum entries need the boxed enum value. Posting its underlying number, for example
        // (int)value, logs a mismatch.
        _eventType.Add(122, typeof(GUIDialogId));
        _eventType.Add(123, typeof(GUIDialogId));
        _eventType.Add(124, typeof(SceneSwitcher.SceneSwitcherType));
        _eventType.Add(125, null);
        _eventType.Add(126, null);
        _eventType.Add(127, typeof(string));
        _eventType.Add(128, typeof(int));
        _eventType.Add(129, null);
        _eventType.Add(142, typeof(SceneClickType));
        _eventType.Add(130, typeof(Toaster.ToasterType));
        _eventType.Add(141, typeof(SceneId));
        // The object argument is part of the closed Tupple type, so a Tupple<SceneId, string>
        // fails here even though a string is an object.
        _eventType.Add(140, typeof(Tupple<SceneId, object>));
        _eventType.Add(139, typeof(SceneId));
        _eventType.Add(143, null);
        _eventType.Add(144, null);
        _eventType.Add(145, null);
        _eventType.Add(146, null);
        _eventType.Add(147, null);
        _eventType.Add(148, typeof(uint));
        _eventType.Add(149, typeof(int));
        _eventType.Add(150, typeof(Tupple<Vector3, float>));
        _eventType.Add(151, typeof(bool));
        _eventType.Add(131, typeof(CloudMaskArg));
        _eventType.Add(132, null);
        _eventType.Add(133, null);
        _eventType.Add(134, null);
        _eventType.Add(136, typeof(MainChrome.MenuId));
        _eventType.Add(135, typeof(Tupple<EventMenuMediator.EventMenuChannel, object>));
        _eventType.Add(137, typeof(string));
        _eventType.Add(138, typeof(string));
        _eventType.Add(152, typeof(ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest));
        _eventType.Add(153, null);
        _eventType.Add(154, typeof(Tupple<uint, bool>));
        _eventType.Add(157, null);
        _eventType.Add(158, null);
        _eventType.Add(159, typeof(GUIViewId));
        _eventType.Add(160, typeof(bool));
        _eventType.Add(161, null);
        _eventType.Add(162, null);
        _eventType.Add(163, null);
        _eventType.Add(164, null);
        _eventType.Add(165, null);
        _eventType.Add(155, typeof(bool));
        _eventType.Add(156, null);
        _eventType.Add(171, null);
        _eventType.Add(172, null);
        _eventType.Add(173, null);
        _eventType.Add(175, typeof(CityProxy.ResType));
        _eventType.Add(174, typeof(CityProxy.ResType));
        _eventType.Add(176, null);
        _eventType.Add(178, null);
        _eventType.Add(179, typeof(Tupple<SocketReason, string>));
        _eventType.Add(177, null);
        _eventType.Add(180, typeof(proto_structs.RpError));
        _eventType.Add(181, null);
        _eventType.Add(184, null);
        _eventType.Add(185, null);
        _eventType.Add(186, null);
        _eventType.Add(187, null);
        _eventType.Add(182, typeof(bool));
        _eventType.Add(183, null);
        // Boxing keeps the Vector3 type, so a Vector3 posted here fails. Unity's implicit
        // Vector3-to-Vector2 conversion only helps if the value is converted before it is posted.
        _eventType.Add(188, typeof(Vector2));
        _eventType.Add(47, typeof(GUIMgr.NGUIEvent));
        _eventType.Add(49, typeof(bool));
        _eventType.Add(48, null);
        _eventType.Add(189, typeof(JobVO));
        _eventType.Add(190, typeof(common.RequestId));
        _eventType.Add(191, null);
        _eventType.Add(192, null);
        _eventType.Add(194, typeof(int));
        _eventType.Add(195, typeof(Tupple<int, int>));
        _eventType.Add(196, null);
        _eventType.Add(197, null);
        _eventType.Add(205, null);
        _eventType.Add(193, null);
        _eventType.Add(2, null);
        _eventType.Add(206, null);
        _eventType.Add(207, null);
        _eventType.Add(208, null);
        _eventType.Add(209, typeof(proto_structs.RpAllianceWareBuyTimes));
        _eventType.Add(210, null);
        _eventType.Add(211, null);
        _eventType.Add(212, typeof(Tupple<int, ChatMessageTrans>));
        _eventType.Add(213, null);
        _eventType.Add(214, null);
        _eventType.Add(215, null);
        _eventType.Add(216, null);
        _eventType.Add(217, null);
        // String and string name the same System.String type, so these entries behave like the
        // lowercase ones.
        _eventType.Add(218, typeof(String));
        _eventType.Add(219, null);
        _eventType.Add(220, typeof(proto_structs.RpLuckyDrawPondInfoList));
        _eventType.Add(221, typeof(proto_structs.RpAllianceList));
        _eventType.Add(223, null);
        _eventType.Add(222, null);
        _eventType.Add(224, typeof(proto_structs.RpAllianceApplicationList));
        _eventType.Add(225, typeof(proto_structs.RpApplyAlliance));

        _eventType.Add(226, null);
        _eventType.Add(227, typeof(proto_structs.RpAllianceMemberList));
        _eventType.Add(228, typeof(proto_structs.RpAllianceValidateFailed));
        _eventType.Add(229, null);
        _eventType.Add(230, null);
        _eventType.Add(231, null);
        _eventType.Add(232, null);
        _eventType.Add(233, null);
        _eventType.Add(234, null);
        _eventType.Add(235, null);
        _eventType.Add(236, null);
        _eventType.Add(237, null);
        _eventType.Add(238, typeof(string));
        _eventType.Add(239, null);
        _eventType.Add(240, null);
        _eventType.Add(242, null);
        _eventType.Add(243, null);
        _eventType.Add(244, null);
        _eventType.Add(359, typeof(String));
        _eventType.Add(360, null);
        // The three-argument Tupple is a different generic type from the two-argument one, so a
        // Tupple<bool, string> posted for this id fails.
        _eventType.Add(245, typeof(Tupple<bool, string, bool>));
        _eventType.Add(246, typeof(bool));
        _eventType.Add(247, null);
        _eventType.Add(248, null);
        _eventType.Add(249, null);
        _eventType.Add(250, typeof(proto_structs.RpBlackMarketList));
        _eventType.Add(251, typeof(Tupple<int, int>));
        _eventType.Add(252, typeof(proto_structs.Battle));
        _eventType.Add(253, typeof(proto_structs.RpTileDetailsInfo));
        _eventType.Add(254, null);
        _eventType.Add(255, null);
        _eventType.Add(256, null);
        _eventType.Add(257, null);
        _eventType.Add(258, typeof(String));
        _eventType.Add(259, typeof(String));
        _eventType.Add(261, typeof(proto_structs.RpFrontierFortressWarfareInfo));
        _eventType.Add(260, null);
        _eventType.Add(262, typeof(proto_structs.RpFrontierFortressScoreInfo));
        _eventType.Add(263, typeof(proto_structs.RpClaimFrontierFortressReward));
        _eventType.Add(264, typeof(proto_structs.RpUpgradeLevelQuest));
        _eventType.Add(265, typeof(proto_structs.RpGrowthFundQuest));
        _eventType.Add(266, null);
        _eventType.Add(267, null);
        _eventType.Add(268, typeof(object));
        _eventType.Add(269, typeof(proto_structs.RpBossDropItems));
        _eventType.Add(271, typeof(proto_structs.RpBossSummonHistory));
        _eventType.Add(273, typeof(proto_structs.RpBossSummonIndexPage));
        _eventType.Add(270, typeof(proto_structs.RpBossSummonRank));
        _eventType.Add(272, typeof(proto_structs.RpBossSummonStrongHoldList));
        _eventType.Add(274, null);
        _eventType.Add(198, typeof(int));
        _eventType.Add(199, typeof(Tupple<GameObject, GameObject>));
        _eventType.Add(200, typeof(Tupple<GameObject, GameObject>));
        // A GameObject entry needs the GameObject itself; a Transform or other component on it is
        // a different type and fails.
        _eventType.Add(201, typeof(GameObject));
        _eventType.Add(202, null);
        _eventType.Add(203, null);
        _eventType.Add(204, null);
        _eventType.Add(279, null);
        _eventType.Add(278, typeof(proto_structs.TreasureInfo));
        _eventType.Add(280, null);
        _eventType.Add(281, null);
        _eventType.Add(282, null);
        _eventType.Add(283, null);
        _eventType.Add(284, null);
        _eventType.Add(285, typeof(Coord));
        _eventType.Add(286, typeof(Coord));
        _eventType.Add(287, typeof(Coord));
        _eventType.Add(288, typeof(Tupple<string, Coord>));
        _eventType.Add(289, null);
        _eventType.Add(373, null);
        _eventType.Add(290, typeof(proto_structs.RpAllianceTerritoryReinforceTeamList));
        _eventType.Add(291, typeof(proto_structs.RpAllianceTerritoryRankInfo));
        _eventType.Add(292, null);
        _eventType.Add(294, typeof(Coord));
        _eventType.Add(295, typeof(Coord));
        _eventType.Add(296, typeof(Coord));
        _eventType.Add(297, typeof(Tupple<string, Coord>));
        _eventType.Add(298, null);
        _eventType.Add(302, null);
        _eventType.Add(303, null);
        _eventType.Add(304, null);
        _eventType.Add(305, null);
        _eventType.Add(306, null);
        _eventType.Add(307, null);
        _eventType.Add(308, null);
        _eventType.Add(309, null);
        _eventType.Add(310, null);
        _eventType.Add(311, null);
        _eventType.Add(312, typeof(proto_structs.RpArenaShopBuyTimes));
        _eventType.Add(313, typeof(Tupple<int, int>));
        // The whole generic list type is compared. A List<ArenaHistory> or a class derived from it
        // passes, but an ArenaHistory[] with the same elements does not.
        _eventType.Add(314, typeof(List<proto_structs.ArenaHistory>));
        _eventType.Add(315, typeof(proto_structs.RpArenaRankList));
        _eventType.Add(316, null);
        _eventType.Add(317, null);
        _eventType.Add(318, null);
        _eventType.Add(319, null);
        _eventType.Add(321, typeof(Tupple<bool, proto_structs.ChatChannelType>));
        _eventType.Add(322, typeof(ChatProxy.ChatUIStateEvent));
        _eventType.Add(323, null);
        _eventType.Add(324, null);
        _eventType.Add(320, null);
        _eventType.Add(325, typeof(String));
        _eventType.Add(326, null);
        _eventType.Add(327, null);
        _eventType.Add(328, null);
        _eventType.Add(241, typeof(String));
        _eventType.Add(329, null);
        _eventType.Add(330, typeof(proto_structs.Equipment));
        _eventType.Add(331, typeof(int));
        _eventType.Add(332, null);
        _eventType.Add(333, typeof(proto_structs.RpRetnLuckyStoneInfo));
        _eventType.Add(334, typeof(List<proto_structs.Equipment>));
        _eventType.Add(335, null);
        _eventType.Add(337, null);
        _eventType.Add(336, typeof(object));
        _eventType.Add(338, typeof(object));
        _eventType.Add(339, typeof(object));
        _eventType.Add(340, typeof(proto_structs.RpPveBossTeam));
        _eventType.Add(341, null);
        _eventType.Add(342, null);
        _eventType.Add(343, null);
        _eventType.Add(344, null);
        _eventType.Add(345, null);
        _eventType.Add(347, typeof(proto_structs.RpCampLeaderSkills));
        _eventType.Add(348, null);
        _eventType.Add(349, null);
        _eventType.Add(350, null);
        _eventType.Add(351, typeof(proto_structs.RpCampPositionSuitableRoles));
        _eventType.Add(352, typeof(proto_structs.RpCampDiaryList));
        _eventType.Add(346, null);
        _eventType.Add(353, typeof(proto_structs.RpAllianceSummaryInfo));
        _eventType.Add(354, null);
        _eventType.Add(355, typeof(CampLeaderElectView.SubViewType));
        _eventType.Add(356, null);
        _eventType.Add(357, null);
        _eventType.Add(358, null);
        _eventType.Add(361, typeof(proto_structs.RpCapitalBuildingInfo));
        _eventType.Add(362, null);
        _eventType.Add(363, null);
        _eventType.Add(364, null);
        _eventType.Add(365, null);
        _eventType.Add(366, typeof(proto_structs.CapitalBuildingId));
        _eventType.Add(367, typeof(proto_structs.CapitalBuildingId));
        _eventType.Add(368, typeof(proto_structs.RpCampPositionSuitableRoles));
        _eventType.Add(369, typeof(proto_structs.RpCapitalWarPlayerRank));
        _eventType.Add(370, typeof(proto_structs.MapBomb));
        _eventType.Add(371, null);
        _eventType.Add(374, typeof(int));
        _eventType.Add(375, typeof(SkinItemVO));
        _eventType.Add(376, null);
        _eventType.Add(377, typeof(List<string>));
        _eventType.Add(378, typeof(bool));
        _eventType.Add(379, typeof(Coord));
        _eventType.Add(380, typeof(proto_structs.RpCityWarLists));
        _eventType.Add(372, null);
        // Subscribed only after every Add has succeeded, so the handler never runs against a
        // half-filled table.
        App.EventMgr.PostHandler += CheckEventParam;
    }

    /// <summary>
    /// A registered id has three outcomes. With a declared type and a matching parameter, the
    /// method returns silently. With a declared type and a null or wrong parameter, it logs. With a
    /// null declaration and a non-null parameter, it also logs. Example: for an id mapped to
    /// typeof(bool), posting true returns at the match test, posting null logs "should NOT be
    /// null", and posting "yes" logs "not match" with both type names.
    /// </summary>
    void CheckEventParam(EventId eventId, object param)
    {
        int iEventId = (int)eventId;
        // An unregistered id is logged and the check stops there, so its parameter is never
        // inspected.
        if (!_eventType.ContainsKey(iEventId))
        {
            Debug.LogError("!!! Event Type not Register !!!" + eventId);
            return;
        }
        Type eventParamType = _eventType[iEventId];
        if (eventParamType != null)
        {
            if (param != null)
            {
                // GetType gives the runtime type, so a value passed as object is judged by what it
                // really is. IsSubclassOf is false when a type is compared with itself, which is
                // why equality is tested first.
                if (param.GetType() == eventParamType || param.GetType().IsSubclassOf(eventParamType))
                {
                    return;
                }
                // Logs and falls through to the end of the method; nothing is thrown.
                Debug.LogError("!!! Event Type not match !!!" + " evt id = " + eventId + ", param type = " + param.GetType() + ", type = " + eventParamType);
            }
            else
            {
                Debug.LogError("!!! Param should NOT be null !!!    eventId:" + eventId.ToString());

            }

        }
        else
        {
            // A null parameter for a null-declared id is the expected case and returns silently.
            if (param != null)
            {
                Debug.LogError("!!! Param should Be null !!!    eventId:" + eventId.ToString());

            }
        }
    }
}
