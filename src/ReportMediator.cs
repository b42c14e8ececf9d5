using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// Opens a report: a MailVo, or the loaded report list with the id of the one to show. The report
/// view of its mail type is attached under the dialog and handed the report (its mediator's
/// SetCoordModel, SetSharedReport and SetData); a report whose content is not loaded yet is asked
/// of MailProxy. A lone MailVo is a report shared in chat, as MailProxy brings the chat link's full
/// report with its content, and the view is told it is shared.
/// </summary>
public class ReportMediator : Mediator<ReportDialog>
{
    static readonly Dictionary<MailType, GUIViewId> kReportViews = new Dictionary<MailType, GUIViewId>()
    {
        { MailType.PVP_BATTLE_REPORT, GUIViewId.BattleReportView },
        { MailType.PVE_BATTLE_REPORT, GUIViewId.BattleReportView },
        { MailType.GATHER_REPORT, GUIViewId.ResourceReportView },
        { MailType.TRANSPORT_REPORT, GUIViewId.TransportReportView },
        { MailType.SPY_MAIL, GUIViewId.SpyReportView },
        { MailType.SPYED_MAIL, GUIViewId.SpiedReportView },
        { MailType.REINFORCE, GUIViewId.ReinforceReportView },
        { MailType.TREASURE_REPORT, GUIViewId.TreasureReportView },
        { MailType.TRANS_TROOP_REPORT, GUIViewId.TransportArmyView },
        { MailType.ARTILLERY_ATTACK_REPORT, GUIViewId.ArtilleryAttackReportView },
    };

    private List<MailVo> _reports = new List<MailVo>();
    private int _index;
    private bool _shared;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var section = param as Tupple<MailList, string>;
        if (section != null)
        {
            _reports = section.Item1.GetMailList();
            _index = Mathf.Max(0, _reports.FindIndex(r => r.id == section.Item2));
        }
        else
        {
            _reports.Add(param as MailVo);
            _shared = true;
        }
        UIEventListener.Get(View.btnLast.gameObject).onClick = go => ShowAt(_index - 1);
        UIEventListener.Get(View.btnNext.gameObject).onClick = go => ShowAt(_index + 1);
        AddListener(EventId.ReportContentReceived, OnReportContentReceived);
        ShowAt(_index);
    }

    void ShowAt(int index)
    {
        if (index < 0 || index >= _reports.Count)
        {
            return;
        }
        _index = index;
        MailVo vo = _reports[index];
        View.btnLast.isEnabled = index > 0;
        View.btnNext.isEnabled = index < _reports.Count - 1;
        View.lblTitle.text = vo.subjectTrans.Text;
        View.lblTime.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(vo.createdAt));
        if (vo.ReportContent == null)
        {
            App.ProxyMgr.MailProxy.GetReportContent(vo.id);
            return;
        }
        GUIViewId viewId;
        if (!kReportViews.TryGetValue(vo.mailType, out viewId))
        {
            return;
        }
        App.GUIMgr.RmvAllSubviews(View);
        App.TaskMgr.Exec(App.GUIMgr.AddSubviewCoroutine(View, View.content, viewId, Vector3.zero, view =>
        {
            view.SendMessage("SetCoordModel", View.coordModel, SendMessageOptions.DontRequireReceiver);
            view.SendMessage("SetSharedReport", _shared, SendMessageOptions.DontRequireReceiver);
            view.SendMessage("SetData", vo, SendMessageOptions.DontRequireReceiver);
        }));
    }

    void OnReportContentReceived(object param)
    {
        MailVo vo = _reports[_index];
        if (vo.ReportContent == null)
        {
            vo.ReportContent = param as ReportContent;
            ShowAt(_index);
        }
    }
}
