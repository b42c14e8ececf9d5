/*
 * One row of the skin ticket list: SetData stores the ticket and fills its icon, title,
 * description and owned count, and SetFocus sets tglFocus, which the ticket view reads when the
 * player selects a row.
 */
using UnityEngine;

public class SkinTicketItem : MonoBehaviour
{
    public UILabel lblTitle;
    public ItemIcon itemIcon;
    public UILabel lblDesc;
    public UILabel lblOwn;
    public UIToggle tglFocus;

    public SkinItemVO skinTicketItemVO;

    public void SetData(SkinItemVO itemVO)
    {
        skinTicketItemVO = itemVO;
        itemIcon.SetData(itemVO.item);
        lblTitle.text = itemVO.name;
        lblDesc.text = itemVO.desc;
        lblOwn.text = DI18n.T("common.own") + ": " + UILabel.FormateNumberText(itemVO.ownCnt.ToString(), UILabel.NumShowType.Full); 
    }

    public void SetFocus(bool focus)
    {
        tglFocus.value = focus;
    }
}
