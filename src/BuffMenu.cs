/*
 * Shows active buffs as a virtualized grid whose item GameObjects are recycled through a queue.
 * The grid calls back through four handlers: get an item (pooled or new), bind row data, report
 * the count, and return an item to the pool. SetData swaps in a new list and reloads. CountDown is
 * forwarded to every bound BuffMenuItem, which blinks through TweenAlpha when a timed buff nears
 * its end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GDSKit;

public class BuffMenu : ChromeIconsMenu
{
    public GridView buffGrid;
    public GameObject buffItemTemp;

    /// <summary>
    /// Backing list that the grid handlers read by flat index; SetData replaces it wholesale.
    /// </summary>
    private List<buff_classify> mBuffList = new List<buff_classify> ();
    private Queue<GameObject> mBuffGridPool = new Queue<GameObject> ();
    /// <summary>
    /// Items bound since the last SetData; CountDown iterates this list.
    /// </summary>
    private List<BuffMenuItem> mBuffItemList = new List<BuffMenuItem> ();

    public override void InitMenu (Chrome chrome)
    {
        base.InitMenu (chrome);

        InitList ();
    }

    private void InitList ()
    {
        buffGrid.getItemHandler = delegate (int row, int col) {

            GameObject item = null;
            if (mBuffGridPool.Count > 0) {
                item = mBuffGridPool.Dequeue ();
            } else {
                // The click listener is attached only when an item is created, and pooled items
                // keep the one they already have.
                item = Instantiate (buffItemTemp) as GameObject;
                UIEventListener.Get (item).onClick = delegate (GameObject go) {
                    App.GUIMgr.OpenDialog(GUIDialogId.BuffItemShop, BuffDialogCatalogType.status);
                };
            }
            item.SetActive (true);
            return item;
        };

        buffGrid.updateItemDataHandler = delegate (GameObject item, int row, int col) {

            // Row and column become a flat index into mBuffList, so index 2 binds the third buff.
            int index = buffGrid.RowColToIndex (row, col);
            var buffItem = item.GetComponent<BuffMenuItem> ();
            buffItem.SetData (mBuffList [index]);
            mBuffItemList.Add (buffItem);
        };

        buffGrid.getItemCountHandler = delegate () {

            return mBuffList.Count;
        };

        buffGrid.returnItemHandler = delegate (GameObject item, int row, int col) {

            item.SetActive (false);
            mBuffGridPool.Enqueue (item);
        };
    }

    public void SetData (List<buff_classify> buffList)
    {
        // Clearing before ReloadData lets the reload's bind callbacks rebuild the set of items
        // that receive CountDown.
        mBuffItemList.Clear ();
        mBuffList = buffList;
        buffGrid.ReloadData ();
        buffGrid.ResetPosition ();
    }

    public void OnClickBuffMenu ()
    {
        // 打开战争大厅window
        App.GUIMgr.OpenDialog (GUIDialogId.CampWar);
    }

    public void SetShow (bool isShow)
    {
        gameObject.SetActive (isShow);
    }

    public void CountDown (double percent)
    {
        for (int i = 0; i < mBuffItemList.Count; ++i) {
            mBuffItemList [i].CountDown (percent);
        }
    }
}

public class BuffMenuItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel count;
    public TweenAlpha tweenAlpha;

    [HideInInspector]
    public int type = 0; // buff分类（时效/时间）
    [HideInInspector]
    public long beginAt = 0;
    [HideInInspector]
    public long endAt = 0;

    private GDSKit.buff_classify mBuff;

    public void SetData (GDSKit.buff_classify buff)
    {
        mBuff = buff;

        // Fills type, beginAt and endAt from the buff definition, and the code below branches on
        // type.
        App.ProxyMgr.BuffDataProxy.AnalyseBuffClassify (buff, out type, out beginAt, out endAt);

        // 显示icon
        if (string.Equals (buff.show_icon, "0") || string.IsNullOrEmpty (buff.show_icon)) {
            Utils.SetActive (icon.gameObject, false);
        } else {
            icon.enabled = true;
            icon.spriteName = buff.show_icon;
        }

        // Type 1 hides the count label. Any other type shows endAt as text.
        if (type == 1) { // 时效
            count.enabled = false;
        } else { // 时间
            count.enabled = true;
            count.text = System.Convert.ToString (endAt);
        }
    }

    public void CountDown (double percent)
    {
        // Only type 1 buffs blink, and the first value is the time left until endAt. Example:
        // beginAt 1000, endAt 2000 and server time 1950 give 50 / 1000 = 0.05. That is at or below
        // a percent of 0.1, so the alpha tween is enabled.
        if (type == 1) {
            // 时效
            long elapsed = endAt - (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
            long total = endAt - beginAt;
            
            if ((float)elapsed / total <= percent) {
                if (!tweenAlpha.enabled) {
                    tweenAlpha.enabled = true;
                }
            } else {
                if (tweenAlpha.enabled) {
                    tweenAlpha.enabled = false;
                }
            }
          }
    }
}
