// Stand-in for the game server: the world map areas' answers: the bookmarks the player keeps, each
// given an id of its own when made, and the capital's buildings, which no camp holds.
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The full map shows the camp holding the capital: none has taken it.
        /// </summary>
        [Answers(RequestId.H_GET_CAPITAL_BUILDING_SIMPLE_INFO)]
        private void OnCapitalBuildingSimpleInfo(RqCapitalBuilding rq)
        {
            Send(ResponseId.CAPITAL_BUILDING_SIMPLE_INFO, new RpCapitalBuildingInfo { bid = rq.bid, defCamp = CampType.CAMP_TYPE_NEUTRAL });
        }

        [Answers(RequestId.H_CREATE_BOOKMARK)]
        private void OnCreateBookmark(RqCreateBookmark rq)
        {
            Bookmark bookmark = rq.bookmark;
            bookmark.id = "bookmark_" + ++mPlayer.bookmarksMade;
            mPlayer.bookmarks.bookmarks.Add(bookmark);
            Send(ResponseId.BOOKMARK, new RpBookmark { bookmark = bookmark });
        }

        [Answers(RequestId.H_DELETE_BOOKMARK)]
        private void OnDeleteBookmark(RqDeleteBookmark rq)
        {
            if (mPlayer.bookmarks.bookmarks.RemoveAll(bookmark => bookmark.id == rq.id) == 0)
            {
                throw new Refusal(null, "no bookmark " + rq.id);
            }
        }
    }
}
