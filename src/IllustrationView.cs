 /*
  * Drives the general collection screen: a row of rarity filter toggles, a progress tip, a
  * vertical list of collection bonuses and a grid of generals. Init places the toggles and
  * installs the callbacks through which lstBonus and griGeneral pull item counts, items and item
  * data. SetData then stores the two lists and reloads both views, which read from them through
  * those callbacks. Bonus items are created and destroyed on each use, while general items are
  * recycled through a queue of inactive objects. Toggle changes are forwarded to hdlToggleSwapped.
  */
 using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GDSKit;
using UnityEngine;



public class IllustrationView : GUIView
{
    public Action hdlToggleSwapped;

    public List<UIToggle> toggles = new List<UIToggle>();

    public List<UILabel> togglesLabelCheck = new List<UILabel>();

    public List<UILabel> togglesLabelUnCheck = new List<UILabel>();

    public UILabel lblBonusTitle;

    public UILabel lblBonusTip;

    public ListView lstBonus;

    public IllustrationBonusItem bonusItemTemplate;

    public GridView griGeneral;

    public IllustrationGeneralItem generalItemTemplate;

    private List<IllustrationBonusInfo> _bonusList;
    private float bonusItemFixedHeight;

    /// <summary>
    /// Holds inactive general items handed back by griGeneral; GetGeneralItem reuses them before
    /// instantiating new ones.
    /// </summary>
    private Queue<GameObject> _pool = new Queue<GameObject>();

    private List<IllustrationGeneralInfo> _generalList;

    /// <summary>
    /// Localization keys for the toggle labels, applied in order by Init to both the checked and
    /// unchecked label lists.
    /// </summary>
    private string[] ToggleLabelText = new string[]{"common.all","common.common","common.rare","common.epic","common.legendary","common.myth"};

    private void Start()
    {
        // Each bonus row is the template anchor height plus a 3-unit gap; GetBonusItemHeight
        // returns this value for every index.
        bonusItemFixedHeight = bonusItemTemplate.GetComponent<GUIAnchor>().height + 3;
    }

    public void Init(List<bool> toggleFlags)
    {
        Utils.Assert(toggles.Count == toggleFlags.Count);
        lblBonusTitle.text = DI18n.T("dialog.general_collection_status.title");
        lstBonus.getItemCountHandler = GetBonusItemCount;
        lstBonus.getItemHandler = GetBonusItem;
        lstBonus.updateItemDataHandler = UpdateBonusItem;
        lstBonus.getItemHeightHandler = GetBonusItemHeight;
        lstBonus.returnItemHandler = ReturnBonusItem;
        griGeneral.getItemCountHandler = GetGeneralItemCount;
        griGeneral.getItemHandler = GetGeneralItem;
        griGeneral.updateItemDataHandler = UpdateGeneralItem;
        griGeneral.returnItemHandler = ReturnGeneralItem;
        // The first toggle always sits at x = 45 whatever its flag. The rest are walked from the
        // last index down to 1, and each visible one takes the next slot 210 to the right, so they
        // appear in reverse index order. With six toggles and only flag 5 false, toggle 5 is
        // hidden, toggle 4 goes to 255 and toggle 3 to 465.
        var pos = 45f;
        var anchor = toggles[0].GetComponent<GUIAnchor>();
        
        anchor.Position = new Vector2(pos,anchor.position.y);
        pos += 210;
        for (var i = 1; i < toggleFlags.Count; i++)
        {
            var index = toggleFlags.Count - i;
            var ano = toggles[index].GetComponent<GUIAnchor>();
            if (!toggleFlags[index])
            {
                // A hidden toggle takes no slot, so the later toggles close up the gap.
                ano.gameObject.SetActive(false);
                continue;
            }
            ano.Position = new Vector2(pos,ano.position.y);
            pos += 210;
        }

        // Both label lists need at least six entries, one for each key.
        for (int i = 0; i < ToggleLabelText.Length; i++)
        {
            togglesLabelCheck[i].text = DI18n.T(ToggleLabelText[i]);
            togglesLabelUnCheck[i].text = DI18n.T(ToggleLabelText[i]);
        }
    }

    public void SetData(int progress, int total, List<IllustrationBonusInfo> bonusList,
        List<IllustrationGeneralInfo> generalList)
    {
        lblBonusTip.color = Color.white;
        
        // Bracketed hex codes are color tags. While the collection is incomplete, the count and
        // the "/total" part get different colors; at or past the total, the whole figure, such as
        // 12/12, uses one color.
        if (progress < total)
        {
            string tip1 = ("[c4b596]" + progress.ToString()) + "[-]";
            string tip2 = "[f0c067]" + ("/" + total.ToString()) + "[-]";
            lblBonusTip.text = tip1+tip2;
        }
        else
        {
            
            lblBonusTip.text = "[fa7800]" + (progress.ToString() + "/" + total.ToString()) + "[-]";
        }

        // Stored before the reload, because the views read counts and data from these fields
        // through the callbacks set in Init.
        _bonusList = bonusList;
        _generalList = generalList;
        
        lstBonus.Clear();
        lstBonus.ReloadData();
        lstBonus.ResetPosition();

        griGeneral.Clear();
        griGeneral.ReloadData();
        griGeneral.ResetPosition();
    }

    public void OnToggleSwaped()
    {
        if (hdlToggleSwapped != null)
        {
            hdlToggleSwapped();
            return;
        }
    }

    #region Bonus

    public class IllustrationBonusInfo
    {
        public GDSKit.general_illustrations gds;
        public int demand;
        public int progress;
        public bool isUnlocked;
        public bool isNew;
    }

    private int GetBonusItemCount()
    {
        // A null list, as before the first SetData, counts as empty.
        return _bonusList != null ? _bonusList.Count : 0;
    }

    private GameObject GetBonusItem(int index)
    {
        // Bonus items are not pooled: each request instantiates the template, and ReturnBonusItem
        // resets and destroys the object.
        return Instantiate(bonusItemTemplate.gameObject);
    }

    private void UpdateBonusItem(GameObject item, int index)
    {
        Utils.AssertNotNull(_bonusList);
        var info = _bonusList[index];
        item.GetComponent<IllustrationBonusItem>().SetData(info);
    }

    private void ReturnBonusItem(GameObject item, int index)
    {
        item.GetComponent<IllustrationBonusItem>().Reset();
        DestroyImmediate(item);
    }

    private float GetBonusItemHeight(int index)
    {
        return bonusItemFixedHeight;
    }

    #endregion

    #region general

    public class IllustrationGeneralInfo
    {
        public GDSKit.general_stats gds;
        public bool isNew;
        public bool isUnlocked;
        public Action callback;
    }

    private int GetGeneralItemCount()
    {
        return _generalList != null ? _generalList.Count : 0;
    }

    private GameObject GetGeneralItem(int row, int col)
    {
        GameObject item;
        if (_pool.Count > 0)
        {
            item = _pool.Dequeue();
        }
        else
        {
            item = Instantiate(generalItemTemplate.gameObject);
        }
        // Pooled items were deactivated on return, so every item handed out is reactivated.
        Utils.SetActive(item, true);
        return item;
    }

    private void UpdateGeneralItem(GameObject item, int row, int col)
    {
        Utils.AssertNotNull(_generalList);
        var info = _generalList[GeneralIndexFromCoord(row, col)];
        var itemAgent = item.GetComponent<IllustrationGeneralItem>();
        // Reset first, so a reused item keeps nothing from its previous data.
        itemAgent.Reset();
        itemAgent.SetData(info);
    }

    private void ReturnGeneralItem(GameObject item, int row, int col)
    {
        Utils.SetActive(item, false);
        _pool.Enqueue(item);
    }

    private int GeneralIndexFromCoord(int row, int col)
    {
        // Maps grid coordinates to a list index with two rows per column, filled column by column:
        // row 1, col 3 gives 3*2+1 = 7.
        return col * 2 + row;
    }

    #endregion
}
