/*
 * Shows the month-card and normal products in a GridView that asks for tiles on demand. Init hides
 * the template, installs the four GridView callbacks and then loads, filters, sorts and displays
 * the products. Tiles are recycled through a queue: returned tiles are deactivated and pooled, and
 * requested tiles come from the pool or are newly cloned and initialized. The data callback then
 * binds each tile to the product at its grid index. Buy clicks from every tile are forwarded
 * through hdlBuyBtnClicked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GDSKit;
using proto_structs;

public class PaymentGridView : MonoBehaviour
{
    public GridView gridView;
    public PaymentGridItem itemTemplate;

    private List<ProductInfo> productList = new List<ProductInfo>();
    /// <summary>
    /// Inactive tiles handed back by the GridView, waiting to be reused.
    /// </summary>
    private Queue<GameObject> mItemPool = new Queue<GameObject>();

    // 特殊创建点击后的的回调，用于打开购买对话框
    public Action<string> hdlBuyBtnClicked;

    public void Init()
    {
        itemTemplate.gameObject.SetActive(false);
        InitGridHandler();
        SetData();
    }

    private void InitGridHandler()
    {
        gridView.getItemCountHandler = delegate()
        {
            return productList.Count;
        };
        gridView.getItemHandler = delegate(int row, int col)
        {
            GameObject item = null;
            if (mItemPool.Count > 0)
            {
                item = mItemPool.Dequeue() as GameObject;
            }
            else
            {
                // Only new clones get Init and the click hookup; pooled tiles keep what they
                // received when first created.
                item = GameObject.Instantiate(itemTemplate.gameObject) as GameObject;
                PaymentGridItem itemScript = item.GetComponent<PaymentGridItem>();
                itemScript.Init();
                itemScript.hdlBuyBtnClicked = OnBuyBtnClicked;
            }

            item.SetActive(true);
            return item.gameObject;
        };
        gridView.returnItemHandler = delegate(GameObject go, int row, int col)
        {
            go.SetActive(false);
            mItemPool.Enqueue(go);
        };
        gridView.updateItemDataHandler = delegate(GameObject go, int row, int col)
        {
            // Row and column are turned back into a flat index into productList.
            int index = gridView.RowColToIndex(row, col);
            PaymentGridItem itemScript = go.GetComponent<PaymentGridItem>();
            itemScript.SetData(productList[index]);
        };
    }

    private void SetData()
    {
        if (App.ProxyMgr.PaymentProxy.Products.Count <= 0)
        {
            App.ProxyMgr.PaymentProxy.SetupProductList();
        }
        foreach (ProductInfo prod in App.ProxyMgr.PaymentProxy.Products)
        {
            if (prod.gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.USER_SET_MONTH_CARD) || 
                prod.gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.NORMAL))
            {
                productList.Add(prod);
            }
        }
        // Month cards come first, and within either type the higher price_rmb comes first, for
        // example 648, 328, 6.
        productList.Sort(delegate(ProductInfo x, ProductInfo y)
        {
            // 只可能是充值或续费类里的产品，先按类型分，同类型按RMB降序排
            if (x.gds.payment_type == y.gds.payment_type)
            {
                return y.gds.price_rmb.CompareTo(x.gds.price_rmb);
            }
            return (x.gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.USER_SET_MONTH_CARD)) ? -1 : 1;
        });
        Refresh();
    }

    /// <summary>
    /// Makes the GridView query the item count and tiles again from productList.
    /// </summary>
    public void Refresh()
    {
        gridView.ReloadData();
    }

    private void OnBuyBtnClicked(string commodityId)
    {
        if (hdlBuyBtnClicked != null)
        {
            hdlBuyBtnClicked(commodityId);
        }
    }
}
