using System;
using UnityEngine;

/// <summary>
/// A buff item of the buff store: its name, description and how many the player owns; buy-and-use
/// when none is owned, use otherwise. The heartbeat keeps the time of the buff it gives.
/// </summary>
public class BuffItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblDesc;
    public UILabel lblOwn;
    public UILabel lblRemainTime;
    public UIButton btnUse;
    public UILabel lblBtnUse;

    public Action<ItemVO> buy_use_handler;
    public Action<ItemVO> use_handler;

    private ItemVO mVO;

    public void SetData(ItemVO vo)
    {
        mVO = vo;
        lblName.text = vo.name;
        lblDesc.text = vo.desc;
        lblOwn.text = vo.ownCnt.ToString();
        lblBtnUse.text = DI18n.T(vo.ownCnt > 0 ? "button.use" : "button.buy_and_use");
        UIEventListener.Get(btnUse.gameObject).onClick = go =>
        {
            Action<ItemVO> handler = mVO.ownCnt > 0 ? use_handler : buy_use_handler;
            if (handler != null)
            {
                handler(mVO);
            }
        };
        UpdateRemainTimeAction();
    }

    /// <summary>
    /// The time left of the buff this item gives, while one is in force.
    /// </summary>
    public void UpdateRemainTimeAction()
    {
        if (mVO == null)
        {
            return;
        }
        long left = 0;
        foreach (var buff in App.ProxyMgr.BuffDataProxy.item_buff_dic.Values)
        {
            if (buff.buffid == mVO.item.parameter_1)
            {
                left = Math.Max(left, buff.startat + buff.duration - App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            }
        }
        lblRemainTime.gameObject.SetActive(left > 0);
        lblRemainTime.text = TimeFormatter.FormatH2M2S2Colon((int)left);
    }
}
