using proto_structs;

public partial class TournamentProxy
{
    partial void RegisterTournamentList(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.TOURNAMENT_LIST, OnRpTournamentList);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.TOURNAMENT_LIST, OnRpTournamentList);
        }
    }

    void OnRpTournamentList(object rp)
    {
        RpTournamentList list = rp as RpTournamentList;
        mTournaments.Clear();
        foreach (TournamentInfo info in list.tournamentList)
        {
            mTournaments[info.id] = info;
        }
        App.EventMgr.Post(EventId.TournamentListUpdated, list);
    }
}
