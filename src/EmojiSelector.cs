/*
 * Shows a scrollable grid of emojis of one type and reports the picked one through
 * emojiSelectedHandler. Init wires the grid's handlers, which recycle item objects through a pool
 * and size each cell by the current type. Show always opens the small type. Each type switch
 * resizes the grid, filters the proxy's emoji list by type, drops emojis missing from the atlas
 * and reloads. Init must be called before Show, since the grid has no handlers until then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EmojiSelector : MonoBehaviour {

    public enum ShowType
    {
        None,
        SmallOnly,
        Both,
    }

    public GridView emojiGrid;
    public GameObject emojiTemp;
    public GameObject emojiMask;
    public GameObject swapBtns;
    public UIToggle tglEmojiSmall;

    public UIAtlas emojiAtlas;
    public Action EmojiSelectorCloseCallback;

    private List<EmojiVO> mEmojis = new List<EmojiVO>();    
    private Queue<GameObject> mEmojiPool = new Queue<GameObject>();

    private Vector2 mSmallEmojiSize = new Vector2(80, 80);
    private Vector2 mBigEmojiSize = new Vector2(245, 200);
    private int mCurType;

    public Action<EmojiVO> emojiSelectedHandler;

    public void Init (ShowType type)
    {
        UIEventListener.Get(emojiMask).onClick = OnMaskClick;

        // Only SmallOnly hides the type switch buttons; None and Both leave them as they are.
        if (type == ShowType.SmallOnly) {
            Utils.SetActive(swapBtns, false);
        }

        // Items come from the pool when it has any, otherwise as a new copy of emojiTemp; returned
        // items are deactivated and queued for reuse.
        emojiGrid.getItemHandler = (int row, int col) =>
        {
            GameObject item = null;
            if (mEmojiPool.Count > 0)
            {
                item = mEmojiPool.Dequeue();
            }
            else
            {
                item = Instantiate(emojiTemp) as GameObject;
            }
            item.SetActive(true);
            return item;
        };

        emojiGrid.returnItemHandler = (GameObject item, int row, int col)=>
        {
            item.SetActive(false);
            mEmojiPool.Enqueue(item);
        };

        emojiGrid.getItemCountHandler = () =>
        {
            return mEmojis.Count;
        };

        emojiGrid.updateItemDataHandler = (GameObject item, int row, int col)=>
        {
            int index = emojiGrid.RowColToIndex(row, col);
            UISprite spr = item.GetComponent<UISprite>();
            if(spr != null )
            {
                spr.spriteName = mEmojis[index].gdsInfo.expression_icon;

                // A current type of 1 gives 80x80 sprites; any other value gives 245x200.
                Vector2 size = mCurType == 1 ? mSmallEmojiSize : mBigEmojiSize;
                spr.width = (int)size.x;
                spr.height = (int) size.y;
            }
            
            // The click handler is replaced each time a pooled item is rebound, so it always
            // selects the emoji of the cell the item now shows.
            UIEventListener.Get(item.gameObject).onClick = (GameObject go) => {
                OnEmojiSelected(mEmojis[index]);
            };

        };
    }
    
    private void SetData(List<EmojiVO> emojis)
    {
        mEmojis = emojis;

        // Walks backward so RemoveAt does not shift entries still to be checked. The list comes
        // from FindAll, so removals affect only that new list.
        for (int i = mEmojis.Count - 1; i >= 0; i--)
        {
            var itemslot = emojiAtlas.GetSprite(mEmojis[i].emojiInfo.spriteName);
            if (itemslot == null)
            {
                mEmojis.RemoveAt(i);
            }
        }
        // An inactive grid is not reloaded here.
        if (emojiGrid.gameObject.activeInHierarchy)
        {
            emojiGrid.ReloadData();
            emojiGrid.ResetPosition();
        }
    }

    public void Show()
    {        
        Utils.SetActive(this.gameObject, true);
        OnEmojiTypeSelected(true);
    }

    public void Hide()
    {
        Utils.SetActive(this.gameObject, false);
        
        if (EmojiSelectorCloseCallback != null)
        {
            EmojiSelectorCloseCallback();
        }
    }

    public void OnMaskClick(GameObject go)
    {
        Hide();
    }
    
    public void OnEmojiTypeSelected(bool small)
    {
        int type = small ? (int)EMOJI_TYPE.NORMAL : (int)EMOJI_TYPE.EXTEND;

        mCurType = type;
        if (small && tglEmojiSmall.gameObject.activeInHierarchy)
        {
            tglEmojiSmall.value = true;
        }
        
        if (App.ProxyMgr != null && App.ProxyMgr.ChatProxy != null)
        {
            // The layout is adjusted before SetData so the reload uses the new cell size and
            // column limit.
            AdjustEmojiGrid(type);
            List<EmojiVO> data = App.ProxyMgr.ChatProxy.GetAllEmojis();
            List<EmojiVO> typedData = data.FindAll(e => {
                return e.gdsInfo != null && e.gdsInfo.expression_type == type;
            });
            SetData(typedData);
        }
      
    }

    private void AdjustEmojiGrid(int type)
    {
        if (type == (int)EMOJI_TYPE.NORMAL)
        {
            emojiGrid.horizontalOffset = 30;
            emojiGrid.cellWidth = 80;
            emojiGrid.cellHeight = 80;
            emojiGrid.colLimit = 10;
        }
        else
        {
            emojiGrid.horizontalOffset = 40;
            emojiGrid.cellWidth = 245;
            emojiGrid.cellHeight = 200;
            emojiGrid.colLimit = 4;
        }
    }

    private void OnEmojiSelected(EmojiVO emoji)
    {
        if (emojiSelectedHandler != null)
        {
            emojiSelectedHandler(emoji);
        }
    }
}
