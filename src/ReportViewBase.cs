using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// What the report views of the report dialog share: the report's subject, time and text, and the
/// coordinate model the dialog lends them for the places the report names. A report of a march
/// shows the place it names (coordAnchor, a tap goes there on the map) and what the march brought
/// back: the resources and experience in their labels, the items in itemGrid.
/// </summary>
public class ReportViewBase : GUIView
{
    public UILabel lblTitle;
    public UILabel lblTime;
    public UILabel lblContent;
    public Transform coordAnchor;
    public UILabel lblFood;
    public UILabel lblWood;
    public UILabel lblSilver;
    public UILabel lblExp;
    public UIGrid itemGrid;

    protected MailVo _vo;
    protected GameObject _coordModel;
    private BattleReportCoord _coord;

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

    /// <summary>
    /// Shows the place the report names; the coordinate is made from the dialog's model once.
    /// </summary>
    protected void SetCoord(uint x, uint y)
    {
        if (_coord == null)
        {
            _coord = BattleReportCoord.CreateCoord(_coordModel, coordAnchor);
        }
        _coord.SetData(new Coord((int)x, (int)y));
    }

    protected void SetResources(ulong food, ulong wood, ulong silver)
    {
        lblFood.text = food.ToString();
        lblWood.text = wood.ToString();
        lblSilver.text = silver.ToString();
    }

    /// <summary>
    /// What a march brought back; a march that brought nothing back shows nothing.
    /// </summary>
    protected void SetGain(HijackInfo gain)
    {
        if (gain == null)
        {
            gain = new HijackInfo();
        }
        SetResources(gain.food, gain.wood, gain.silver);
        lblExp.text = gain.exp.ToString();
        List<DropItem> items = UIGridItems.Fill<DropItem>(itemGrid, "DropItem", gain.itemList.Count);
        for (int i = 0; i < items.Count; i++)
        {
            items[i].SetData(DropItemVO.CreatDropItemVO(gain.itemList[i], DropItemVO.DropStyle.CountBelowIcon));
        }
    }

    public void OnRemove()
    {
        _vo = null;
    }
}
