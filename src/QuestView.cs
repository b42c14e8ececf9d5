/*
 * The full quest window: a strip of quest-type tabs, a recycled list of quests and a detail panel
 * for curQuest with icon, progress, description, buttons and reward icons. ListView calls GetItem,
 * ReturnItem and UpdateItemData to show rows, and these recycle rows through a pool. SetData
 * replaces the quest list and reloads it, and OpenQuestDetail redraws the panel whenever curQuest
 * changes. GetItem attaches openQuestDetailHandler when it creates a row, so the handler must be
 * set before the list first loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QuestView : GUIView
{
    public UIAtlas menuAtlas;
    public int questItemHeight = 115;
    public GameObject itemTemplate;
    public GameObject dropItemTemplate;
    public ListView questList;
    public UILabel qName;
    public UILabel progress;
    public UILabel desc;
    public LoadTexture icon;
    public LoadTexture iconForTraining;
    public UISprite iconForResearch;
    public UIButton btnGuide;
    public UIButton btnClaim;
    public UIGrid drops;
    public Color doneColor;
    public GameObject toggleTemplate;
    public GameObject swapButtons;
    public UILabel lblClaim;
    public UILabel lblGuide;
    public UILabel lblReward;

    public System.Action<object> changeQuestTypeHandler;
    public UIEventListener.VoidDelegate openQuestDetailHandler;

    /// <summary>
    /// UpdateItemData reads rows from this list by index. SetData refills it rather than replacing
    /// the reference.
    /// </summary>
    public List<Quest> quests = new List<Quest>();
    /// <summary>
    /// Inactive rows waiting for reuse. mActiveItems tracks the rows currently shown.
    /// </summary>
    private Queue<GameObject> mPool = new Queue<GameObject>();
    private List<QuestItem> mActiveItems = new List<QuestItem>();
    /// <summary>
    /// Maps each tab toggle to its quest type name, which OnToggleValueChanged passes to
    /// changeQuestTypeHandler.
    /// </summary>
    private Dictionary<UIToggle, object> _toggleParams = new Dictionary<UIToggle, object>();

    public Quest curQuest;
    public Quest.QuestType curType;

    public void Init()
    {
        InitStrings();
        InitSwapButtons();
        InitListView();
    }

    public void SetData(List<Quest> list)
    {
        quests.Clear();
        quests.AddRange(list);
        questList.ReloadData();
    }

    public void OpenQuestDetail()
    {
        // With no curQuest the panel is left unchanged.
        if (curQuest == null)
            return;

        qName.text = QuestHelper.GetQuestName(curQuest.questGDS);
        if (curQuest.isCompleted)
        {
            progress.text = curQuest.progress;
            progress.color = this.doneColor;
        }
        else
        {
            // Unfinished progress such as "2/10" puts the count and the "/10" part in separate
            // color tags. Completed quests show the raw text in doneColor.
            string[] p = curQuest.progress.Split('/');
            if (p.Length == 2)
            {
                string p_1 = "[c4b596]" + p[0] + "[-]";
                string p_2 = "[f0c067]" + "/" + p[1] + "[-]";
                progress.text = p_1 + p_2;
            }
            progress.color = Color.white;
        }
        desc.text = QuestHelper.GetQuestDescription(curQuest.questGDS);
        btnClaim.gameObject.SetActive(curQuest.isCompleted);
        // The guide button appears only for unfinished quests whose table entry has is_guide equal
        // to 1, the same rule the side menu uses.
        btnGuide.gameObject.SetActive(!curQuest.isCompleted && curQuest.questGDS.is_guide == 1);

        //加载Quest图标
        if (!string.IsNullOrEmpty(curQuest.questGDS.quest_icon))
        {
            // Train and research quests use their own icon widgets, with quest_icon as the sprite
            // name. All other types use the shared icon with a prefix: an icon "Farm" becomes
            // "building_icon_farm" for build types and "quest_icon_farm" otherwise.
            if (curQuest.questGDS.quest_type == "train")
            {
                Utils.SetActive(icon.gameObject, false);
                Utils.SetActive(iconForTraining.gameObject, true);
                Utils.SetActive(iconForResearch.gameObject, false);
                iconForTraining.spriteName = curQuest.questGDS.quest_icon;
            }
            else if (curQuest.questGDS.quest_type == "research")
            {
                Utils.SetActive(icon.gameObject, false);
                Utils.SetActive(iconForTraining.gameObject, false);
                Utils.SetActive(iconForResearch.gameObject, true);
                iconForResearch.spriteName = curQuest.questGDS.quest_icon;
            }
            else
            {
                Utils.SetActive(icon.gameObject, true);
                Utils.SetActive(iconForTraining.gameObject, false); 
                Utils.SetActive(iconForResearch.gameObject, false);
                switch (curQuest.questGDS.quest_type)
                {
                    case "build":
                    case "build_count":
                        icon.spriteName = "building_icon_" + curQuest.questGDS.quest_icon.ToLower();
                        break;
                    default:
                        icon.spriteName = "quest_icon_" + curQuest.questGDS.quest_icon.ToLower();
                        break;
                }
            }
        }

        //加载Reward图标

        List<DropItemVO> tmpExpList = new List<DropItemVO>();
        // The exp reward is built apart from the drops and appended last, so it appears after the
        // item rewards.
        if (curQuest.questGDS.quest_reward_exp > 0)
        {
            DropItemVO expVo = DropItemVO.GreatPlayerExp(curQuest.questGDS.quest_reward_exp, DropItemVO.DropStyle.CountBesidesIconNoScale);
            tmpExpList.Add(expVo);
        }

        List<DropItemVO> questVOList = new List<DropItemVO>();
        foreach (GDSKit.quest.composed_drop_content drop in curQuest.questGDS.drop_content)
        {
            proto_structs.Reward reward = new proto_structs.Reward();
            reward.type = (proto_structs.ItemType)drop.drop_type;
            reward.name = drop.drop_name;
            reward.num = (uint)drop.drop_quantity;

            //宝箱不像其他道具一样能默认为增加抽屉，所以必须在此给它默认增加抽屉
            questVOList.Add(
                DropItemVO.CreatDropItemVO(
                    reward, 
                    DropItemVO.DropStyle.CountBesidesIconNoScale
                    , true
                    , false
                )
            );
        }
        questVOList.AddRange(tmpExpList);


        List<Transform> cs = drops.GetChildList();
        // Matches the child count to the rewards. With 5 children and 3 rewards, indices 4 and 3
        // are destroyed; with 2 children and 4 rewards, 2 are added from dropItemTemplate. Each
        // child then gets its reward in order.
        for (int i = cs.Count - 1; i >= questVOList.Count; --i)
        {
            DestroyImmediate(cs[i].gameObject);
            cs.RemoveAt(i);
        }
        for (int i = cs.Count; i < questVOList.Count; ++i)
        {
            GameObject go = NGUITools.AddChild(drops.gameObject, dropItemTemplate);
            cs.Add(go.transform);
        }
        for (int i = 0; i < questVOList.Count; ++i)
        {
            DropItem di = cs[i].GetComponent<DropItem>();
            di.SetData(questVOList[i]);
        }

        drops.Reposition();
    }

    void InitListView()
    {
        questList.getItemHandler = GetItem;
        questList.returnItemHandler = ReturnItem;
        questList.getItemCountHandler = GetItemCount;
        questList.getItemHeightHandler = GetItemHeight;
        questList.updateItemDataHandler = UpdateItemData;
    }

    void InitStrings()
    {
        lblClaim.text = DI18n.T("button.claim");
        lblGuide.text = DI18n.T("button.guide");
        lblReward.text = DI18n.T("common.rewards");
    }

    void InitSwapButtons()
    {
        // Tabs are placed left to right, with x growing by each tab's width, so three tabs 120
        // wide sit at 0, 120 and 240.
        float x = 0;
        Dictionary<UIToggle, object> tmpDictionary = new Dictionary<UIToggle, object>();
        foreach (string s in System.Enum.GetNames(typeof(Quest.QuestType)))
        {
            // A quest type for which the proxy reports no quests gets no tab.
            if (App.ProxyMgr.QuestProxy.PeekQuestByTypeString(s) == false)
                continue;
            GameObject go = GameObject.Instantiate(toggleTemplate) as GameObject;

            GameObject checkedState = Utils.FindChild(go, "sprChecked");
            // The tab's sprite and label key come from the lowercased type name, prefixed with
            // "quest_icon_" and "common." respectively.
            Utils.FindChild(checkedState, "sprFunctionCheck").GetComponent<UISprite>().spriteName = "quest_icon_" + s.ToLower();
            Utils.FindChild(checkedState, "lblDesc").GetComponent<UILabel>().text = DI18n.T("common." + s.ToLower());

            GameObject uncheckedState = Utils.FindChild(go, "sprButtonBg");
            Utils.FindChild(uncheckedState, "sprFunctionUncheck").GetComponent<UISprite>().spriteName = "quest_icon_" + s.ToLower();
            Utils.FindChild(uncheckedState, "lblDesc").GetComponent<UILabel>().text = DI18n.T("common." + s.ToLower());

            {//ngui upgrade flag

                GameObject flag = Utils.FindChild(go, "UpgradeHintFlag");
                if (flag)
                {
                    var fcb = flag.GetComponent<UpgradeHintFlag>();
                    if (fcb)
                    {
                        // questType is a fresh local on each iteration, so each flag's closure
                        // counts completed quests of its own tab's type.
                        Quest.QuestType questType = (Quest.QuestType)System.Enum.Parse(typeof(Quest.QuestType), s);

                        fcb.hdlActive = () => UpgradeHintFunc.GetCompletedQuestsCountByType(questType) > 0;
                    }
                }
            }

            go.SetActive(true);

            UIToggle t = go.GetComponent<UIToggle>();
            // Only the tab whose name matches curType starts selected.
            t.value = s == curType.ToString();

            tmpDictionary.Add(t, s);

            GUIAnchor widget = go.GetComponent<GUIAnchor>();
            Utils.AddChildAndReset(swapButtons, go);
            widget.Position = new Vector2(x, widget.Position.y);
            x += widget.Width;
        }
        _toggleParams = tmpDictionary;
    }

    /// <summary>
    /// 选择任务类型切换按钮值改变回调（Lua）
    /// </summary>
    public void OnToggleValueChanged()
    {
        //根据被激活的Toggle发送事件
        foreach (UIToggle toggle in _toggleParams.Keys)
        {
            // 检测点击了哪个按钮
            if (toggle.value)
            {
                // Each toggle whose value is true calls the handler with its type name.
                changeQuestTypeHandler(_toggleParams[toggle]);
            }
        }
    }

    #region listview api
    GameObject GetItem(int index)
    {
        GameObject item = null;
        // Pooled rows are reused. A new instance gets the detail click handler once, and it stays
        // attached through later reuse.
        if (mPool.Count > 0)
        {
            item = mPool.Dequeue();
        }
        else
        {
            item = GameObject.Instantiate(itemTemplate) as GameObject;
            UIEventListener.Get(item).onClick += openQuestDetailHandler;
        }
        item.SetActive(true);
        mActiveItems.Add(item.GetComponent<QuestItem>());
        return item;
    }

    void ReturnItem(GameObject item, int index)
    {
        // Returned rows are hidden and pooled rather than destroyed, and are removed from the
        // active list.
        item.SetActive(false);
        mPool.Enqueue(item);
        QuestItem qi = item.GetComponent<QuestItem>();
        mActiveItems.Remove(qi);
    }

    int GetItemCount()
    {
        // A null list counts as empty.
        if (this.quests != null)
            return this.quests.Count;
        else
            return 0;
    }

    float GetItemHeight(int index)
    {
        return this.questItemHeight;
    }

    void UpdateItemData(GameObject item, int index)
    {
        QuestItem qi = item.GetComponent<QuestItem>();
        // QuestItem.SetData hides the highlight first, so a reused row is highlighted only when it
        // shows curQuest.
        qi.SetData(quests[index]);
        if (curQuest != null && qi.vo.questId == curQuest.questId)
            qi.Change2Selected();
    }
    #endregion
}
