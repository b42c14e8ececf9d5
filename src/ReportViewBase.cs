using UnityEngine;

/// <summary>
/// What the report views of the report dialog share: the report's subject, time and text, and the
/// coordinate model the dialog lends them for the places the report names.
/// </summary>
public class ReportViewBase : GUIView
{
    public UILabel lblTitle;
    public UILabel lblTime;
    public UILabel lblContent;

    protected MailVo _vo;
    protected GameObject _coordModel;

    public void Init()
    {
        lblContent.text = string.Empty;
    }

    public void InitListView()
    {
        Init();
    }

    public virtual void SetData(MailVo vo)
    {
        _vo = vo;
        lblTitle.text = vo.subjectTrans.Text;
        lblTime.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(vo.createdAt));
        lblContent.text = vo.contentTrans != null ? vo.contentTrans.Text : string.Empty;
    }

    public void SetCoordModel(GameObject coordModel)
    {
        _coordModel = coordModel;
    }

    public void OnRemove()
    {
        _vo = null;
    }
}
