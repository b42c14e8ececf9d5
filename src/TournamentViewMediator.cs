/*
 * Drives the tournament detail panel from a tournament id. It looks the tournament up in the proxy
 * and skips alliance tournaments when the player has no alliance. It then picks the view's preview
 * or summary path by stage. Ids arrive through the open parameter or the UpdateTournamentView
 * event. On removal the proxy records the last-new-tournament timestamp.
 */
using proto_structs;
using System.Collections.Generic;

public class TournamentViewMediator : Mediator<TournamentView>
{
    public override void OnRegister()
    {
        base.OnRegister();

		// 显示，带数据
		AddListener(EventId.UpdateTournamentView, p => {
            var id = p as string;
            if(!string.IsNullOrEmpty(id))
            {
                SetData(id);
            }
        });

        AddListener(EventId.HideTournamentView, p => {
            View.Hide();
        });

        AddListener(EventId.TournamentListUpdated, p => {
            App.GUIMgr.CloseLuaLayout("GameLevelLayout");
        });
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
		View.Init();

		// The open parameter must be a Tupple<bool, string>: a false flag only hides the view, and
		// an empty id leaves it unfilled.
		var tp = param as Tupple<bool, string>;
		var show = tp.Item1;
		var id = tp.Item2;
		if (!show) {
            View.Hide();
            return;
        }

        if (!string.IsNullOrEmpty(id))
        {
            SetData(id);
        }
    }

    /// <summary>
    /// 出各种摘要信息
    /// </summary>
    private void SetData(string id)
	{
		TournamentInfo info = null;
		var ks = App.ProxyMgr.TournamentProxy.Tournaments.Values;
		foreach(var k in ks) {
			if (string.Equals (k.id, id)) {
				info = k;
				break;
			}
		}

		if (info == null) {
			return;
		}

		// Alliance tournaments are not shown when the player has no alliance; the view is left as
		// it was.
		if (info.category == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE &&
			!App.ProxyMgr.AllianceProxy.HasAlliance ()) {
			return;
		}

		View.Show ();

		var stage = VOExtension.GetStage (info);
		switch (stage) {
		case TournamentStage.NOT_START:
			View.SetData_Preview(info.category, new List<TournamentInfo>{info}, 0);
			break;
		case TournamentStage.RUNNING:
		case TournamentStage.CLOSED:
			var model = App.ProxyMgr.TournamentProxy;
			// Running and closed tournaments first show the loading state, then fill the view when
			// the summary reply arrives. The view always gets a one-item list with selection 0.
			View.SetData_SummaryBlank (info.category);
			model.RequestTournamentSummary (info.id, info.category, resp => {
				var summary = resp as RpTournamentSummary;
				View.SetData_RunningOrClosed (info.category, new List<TournamentInfo>{info}, 0, summary, false);
			});
			break;
		default:
			throw new System.NotSupportedException ();
		}
	}

    public override void OnRemove()
    {
        base.OnRemove();
        App.ProxyMgr.TournamentProxy.SetLastNewTournamentTimeStamp();
    }
}
