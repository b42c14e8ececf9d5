/*
 * Hosts a city info sub-view and a column of clickable items built from that sub-view's item
 * template, and slides the panel in and out with anchor animations. Open closes any current
 * content, waits for closing and child views to finish, adds the sub-view named by args[0], then
 * loads it, builds the items, plays the slide-in and registers FTE triggers. Close plays the
 * slide-out, removes sub-views and clears the item data. The _opening, _closing and _opened flags
 * serialize these coroutines. Item info set before the items can be built is kept until
 * OpeningAnimation builds them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GDSKit;

public class CityInfoMenu : ChromeIconsMenu
{
    private GUIAnchor _layout;
    private GUIView _content;
    private Vector2 _openedPos;
    private Vector2 _initPos;
    private Vector2 _closedPos;

    private GUIViewId _currentViewId;

    private bool _opening;
    private bool _closing;

    // FTE中使用
    public int questGuideButtonIndex = -1;
    /// <summary>
    /// Stays false until OpeningAnimation has built the items, and while false the info setters
    /// only store data. It is reset on close.
    /// </summary>
    private bool mCanCreate = false;

    /// <summary>
    /// Vertical gap between stacked items, added to each item's height.
    /// </summary>
    public int menuInterval = 40;
    private List<CityInfoMenuItem> mMenuItems = new List<CityInfoMenuItem>();
    private List<CityInfoMenuItemInfo> mMenuItemInfoList = new List<CityInfoMenuItemInfo>();

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        _layout = Utils.GetLayoutFromGUIView(this);
        // The layout is attached to the main chrome's city info anchor and forced to update, so
        // Height, Position and Size are current before the positions below are derived.
        _layout.ParentAnchor = (chrome as MainChrome).cityInfoMenuAnchor;
        _layout.ParentAnchor.ForceUpdateLayouts(true);

        _openedPos = new Vector2(0f, _layout.Height);
        _initPos = _layout.Position;
        // The closed position is the screen height plus the panel height plus 300.
        _closedPos = new Vector2(0f, App.GUIMgr.ScreenSize.y + _layout.Size.y + 300);

        openingAnim = new GUIAnchorSlideAnimation(_layout, _initPos, _openedPos, openDuration);
        closingAnim = new GUIAnchorSlideAnimation(_layout, _openedPos, _closedPos, closeDuration);

    }

    public bool Opening { get { return _opening; } }
    public bool Closing { get { return _closing; } }

    public IEnumerator Open(UIAnimTask animTask, params object[] args)
    {
        // A second Open while one is running returns at once.
        if (_opening)
            yield break;
        _opening = true;

        // Close if opened
        if (_opened)
        {
            if (Closing)
            {
                // pass
            }
            else
            {
                yield return CloseImmediatelyCo();
            }
        }

        // Waits until no close is running and all child views are gone, so the new sub-view never
        // coexists with the old one.
        while (Closing || ChildrenViews.Count > 0)
        {
            yield return null;
        }

        // args[0] must be a GUIViewId boxed as int. It is kept for CloseImmediatelyCo.
        _currentViewId = (GUIViewId)(int)args[0];
        yield return App.GUIMgr.AddSubviewCoroutine(this, gameObject, _currentViewId, Vector3.zero, null, args);

        yield return OpeningAnimation(animTask);

        _opening = false;

        // Items flagged has_trigger get an FTE trigger with a fixed offset after the slide-in.
        for (int i = 0; i < mMenuItems.Count; i++)
        {
            if (mMenuItems[i].has_trigger)
                FTEMask.AddTrigger(mMenuItems[i].trigger_name, mMenuItems[i].gameObject, 1,
                    new Vector3(-254, 0, 0));
        }

        _opened = true;
    }

    public override IEnumerator Open(params object[] args)
    {
        yield return Open(null, args);
    }

    /// <summary>
    /// Lets callers wait until any running Open has finished.
    /// </summary>
    public IEnumerator InterruptOpenCo()
    {
        if (_opening)
        {
            while (_opening)
            {
                yield return null;
            }
        }
    }

    // 设置菜单项信息，用于FTE
    public void SetAllMenuItemInfos(List<CityInfoMenuItemInfo> infos)
    {
        // The list is stored by reference, so ClearMenuItemData later empties the caller's list as
        // well. Before the items exist only the data is kept, and OpeningAnimation builds the
        // items from it.
        mMenuItemInfoList = infos;
        if (!mCanCreate)
            return;

        UpdateMenuItems();
        Utils.Assert(mMenuItemInfoList.Count == mMenuItems.Count, string.Empty);

        for (int i = 0; i < mMenuItemInfoList.Count; i++)
        {
            mMenuItems[i].SetData(mMenuItemInfoList[i]);
        }
    }

    // 设置可点击性时，刷新特定menuitem的信息
    public void UpdateOneMenuItemInfo(CityInfoMenuItemInfo itemInfo)
    {
        if (!mCanCreate)
            return;

        UpdateMenuItems();

        // Entries are matched by reference, so only the same info object refreshes its item.
        for (int i = 0; i < mMenuItemInfoList.Count; i++)
        {
            if (mMenuItemInfoList[i] == itemInfo)
            {
                mMenuItems[i].SetData(mMenuItemInfoList[i]);
            }
        }
    }

    // 用子view的模板生成父级菜单的MenuItem
    private void UpdateMenuItems()
    {
        // The first child view must implement ICityInfoView and supply an item template, or
        // nothing changes.
        var cityInfoView = _children[0] as ICityInfoView;
        if (cityInfoView == null)
            return;

        var itemTemplate = cityInfoView.GetMenuItemTemplate();
        if (itemTemplate == null)
            return;

        // 少就删除
        for (int i = mMenuItems.Count - 1; i >= mMenuItemInfoList.Count; i--)
        {
            Destroy(mMenuItems[i].gameObject);
            mMenuItems.RemoveAt(i);
        }

        // 不够就生成
        int curPosY = 0;
        // Existing items are reused, and missing ones are instantiated under the sub-view's menu
        // object. Each item is placed below the previous one. Example: items 80 high with an
        // interval of 40 sit at y 0, -120 and -240.
        for (int i = 0; i < mMenuItemInfoList.Count; ++i)
        {
            var info = mMenuItemInfoList[i];
            CityInfoMenuItem item = null;
            if (mMenuItems.Count > i)
            {
                item = mMenuItems[i];
            }
            else
            {
                item = Instantiate(itemTemplate) as CityInfoMenuItem;

                Utils.AddChildAndReset(cityInfoView.GetMenuGo(), item.gameObject);
                Utils.SetActive(item.gameObject, true);

                item.name = "BuildingInfoMenu_" + i;
                mMenuItems.Add(item);
            }
            // Only the item at questGuideButtonIndex shows its guide button.
            item.buttonFlow.SetActive(i == questGuideButtonIndex);
            item.SetData(info);
            item.transform.localPosition = new Vector3(0, curPosY, 0);
            curPosY -= (int)(item.GetComponent<GUIAnchor>().Size.y + menuInterval);
        }
    }

    // 关闭前清除这些数据
    private void ClearMenuItemData()
    {
        mCanCreate = false;
        // Drops the references to items and info; the item objects themselves are not destroyed
        // here.
        mMenuItems.Clear();
        mMenuItemInfoList.Clear();
        questGuideButtonIndex = -1;
    }

    public IEnumerator OpeningAnimation(UIAnimTask animTask)
    {
        // The first child is kept as _content for ClosingAnimation.
        _content = _children[0];
        var cityInfoView = _content as ICityInfoView;
        // The sub-view loads its building info, and one frame passes before the items are built
        // from its template.
        yield return cityInfoView.LoadSubBuildingInfoViewCor();

        yield return null;

        UpdateMenuItems();

        // From here on, SetAllMenuItemInfos and UpdateOneMenuItemInfo rebuild items immediately.
        mCanCreate = true;

        if (animTask != null)
        {
            // A supplied animation task receives the slide-in animation, which still runs here.
            animTask.anims.Add(openingAnim);
        }

        MultiTask openAnim = new MultiTask();
        openAnim.AddSubTask(openingAnim.DoAnimation());

        yield return openAnim.Exec();

        // After the slide, the sub-view receives the menu object's anchor and the item count.
        if (this.gameObject != null)
            cityInfoView.AfterOpening(cityInfoView.GetMenuGo().GetComponent<GUIAnchor>(), mMenuItems.Count);
    }

    public void CloseImmediately()
    {
        App.TaskMgr.Exec(CloseImmediatelyCo());
    }

    /// <summary>
    /// Removes the current sub-view and resets the panel with no animation. If the panel was never
    /// opened, it waits for a running Open to finish, and does nothing when none is running.
    /// </summary>
    private IEnumerator CloseImmediatelyCo()
    {
        if (_closing)
            yield break;

        if (! _opened)
        {
            if (Opening)
            {
                while (Opening)
                {
                    yield return null;
                }
            }
            else
            {
                yield break;
            }
        }

        _closing = true;
        App.GUIMgr.RmvSubview(this, _currentViewId);
        ClearMenuItemData();

        _layout.Position = _initPos;

        _closing = false;
        _opened = false;
    }

    public override IEnumerator Close()
    {
        yield return Close(null);
    }

    public IEnumerator Close(UIAnimTask animTask)
    {
        // When not opened, it returns if no Open is running. Otherwise it waits for the Open and
        // then closes without animation.
        if (!_opened)
        {
            // not opened
            if (! Opening)
                yield break;
            else
            {
                while (Opening)
                {
                    yield return null;
                }
                yield return CloseImmediatelyCo();
                yield break;
            }
        }

        if (_closing)
            yield break;

        _closing = true;

        // Posts CityInfoViewBeforeRemove before the slide-out; all sub-views are removed and item
        // data cleared afterwards.
        App.EventMgr.Post(EventId.CityInfoViewBeforeRemove, null);
        yield return ClosingAnimation(animTask);

        App.GUIMgr.RmvAllSubviews(this);
        ClearMenuItemData();

        // The position returns to _initPos, so the next slide-in starts from there.
        _layout.Position = _initPos;

        _closing = false;
        _opened = false;
    }

    public override IEnumerator ClosingAnimation()
    {
        yield return ClosingAnimation(null);
    }

    public IEnumerator ClosingAnimation(UIAnimTask animTask)
    {
        var cityInfoView = _content as ICityInfoView;

        MultiTask closeAnim = new MultiTask();
        if (animTask != null)
        {
            animTask.anims.Add(closingAnim);
        }

        closeAnim.AddSubTask(closingAnim.DoAnimation());

        // The layout is placed at zero before the slide-out runs.
        _layout.Position = Vector2.zero;

        yield return closeAnim.Exec();
    }

    /// <summary>
    /// Lets callers wait until any running Close has finished.
    /// </summary>
    public IEnumerator InterruptCloseCo()
    {
        if (_closing)
        {
            while (_closing)
            {
                yield return null;
            }
        }
    }

    // 获得菜单目标坐标，用于新手引导
    public Vector2 GetHighLightPosRelativeToScreenHeight()
    {
        // With a layout, the point is horizontally centered on screen at the layout height minus
        // 510. Without one, it is at 40 percent of screen height. Both are converted from logic to
        // pixel coordinates.
        if (_layout != null)
        {
            float xCenter = App.GUIMgr.ScreenSize.x * 0.5f;
            float yCenter = _layout.Height - 510;

            return App.GUIMgr.LogicPosToPixelPos(new Vector2(xCenter, yCenter));
        }
        else
        {
            return App.GUIMgr.LogicPosToPixelPos(new Vector2(App.GUIMgr.ScreenSize.x * 0.5f, App.GUIMgr.ScreenSize.y * 0.4f));
        }
    }

    /// <summary>
    /// 内部使用一个类负责存储菜单项相关信息
    /// </summary>
    public class CityInfoMenuItemInfo
    {
        public object menuPara;  // 打开详细页的参数

        public string menuTitle;    // 菜单项标题
        public string menuDesc;     // 菜单项副标题
        public string menuSprite;   // 菜单图标
        public string fteTriggerName;   // newbie tips的名称，没有的时候也要随便写一个，代码中会判断为空字符串则不添加tips脚本

        public Action onClickHandler;   // 菜单点击处理函数。为空时会添加默认处理函数
        public bool isEnabled = true;   // 用于设置菜单可点击性
        public SetColorInfo menuTitleColor; //菜单标题颜色
        public string menuComment; //菜单右侧批注
        public SetColorInfo menuCommentColor; //菜单右侧批注颜色
        public int costValue = 0;       // 菜单消耗的金币
        public string hint;        // 限建原因

        public CityInfoMenuItemInfo(string title, string spr, string desc, Action onClick = null,
            string fteTriggerName = null, bool isEnabled = true,
            SetColorInfo needSetColor = null,
            string comment = "",
            SetColorInfo commentColor = null)
        {
            // The title key is translated here, while the sprite and description are stored as
            // given.
            menuTitle = DI18n.T(title);
            menuSprite = spr;
            menuDesc = desc;
            this.fteTriggerName = fteTriggerName;
            onClickHandler = onClick;
            menuTitleColor = needSetColor;
            this.isEnabled = isEnabled;
            // An empty comment leaves menuComment null.
            if (!string.IsNullOrEmpty((comment)))
            {
                menuComment = comment;
            }
            menuCommentColor = commentColor;
        }

        public class SetColorInfo
        {
            public Color m_setColor;
            public SetColorInfo() { }
            /// <summary>
            /// Only the color is stored; the bool argument is not kept.
            /// </summary>
            public SetColorInfo(bool isNeedSetColor, Color color)
            {
                m_setColor = color;
            }
        }
    }
}
