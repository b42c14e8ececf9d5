using System;
using UnityEngine;

/// <summary>
/// A ware of the mystery shop; its buy button hands it to buyHandle.
/// </summary>
public class BlackMarketShopItem : MonoBehaviour
{
    public UIButton btnBuy;

    public Action<BlackMarketItemVO> buyHandle;

    public void SetData(BlackMarketItemVO vo)
    {
        UIEventListener.Get(btnBuy.gameObject).onClick = go =>
        {
            if (buyHandle != null)
            {
                buyHandle(vo);
            }
        };
    }
}
