using System;
using UnityEngine;

/// <summary>
/// A ware of the mystery shop: the ware (a tap shows its info), its name and price, and a buy
/// button that hands it to buyHandle; a ware bought stays sold out until the offer is refreshed.
/// </summary>
public class BlackMarketShopItem : MonoBehaviour
{
    public DropItem dropItem;
    public UILabel lblName;
    public UILabel lblPrice;
    public UILabel lblBuy;
    public UIButton btnBuy;

    public Action<BlackMarketItemVO> buyHandle;

    public void SetData(BlackMarketItemVO vo)
    {
        dropItem.SetData(vo.dropItemVo);
        lblName.text = vo.dropItemVo.name;
        lblPrice.text = vo.gds.off_price.ToString();
        btnBuy.isEnabled = !vo.bought;
        lblBuy.text = DI18n.T(vo.bought ? "button.bought" : "button.buy");
        UIEventListener.Get(btnBuy.gameObject).onClick = go =>
        {
            if (buyHandle != null)
            {
                buyHandle(vo);
            }
        };
    }
}
