/*
 * Shows a general's detail panel. The panel has a Spine animation (or a fallback sprite), a
 * localized name and description, level, quality and score sprites, and a scrolling list. The
 * first list row is an attribute block and every further row is one combo entry. The mediator
 * resolves its open parameter into a General and an optional alliance boss id, looks up the final
 * info and calls Init. Init wires the list handlers once, refills combos, releases the previous
 * Spine asset, starts the new load and reloads the list. The handlers read ge, gnInfo and combos
 * when they run, so Init sets those fields before ReloadData. Combo rows are recycled through
 * objPool, and row heights come from a hidden instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class GeneralDetailDialog : GUIDialog
{
    public LoadTexture img;
    public UILabel introTxt;
    public UISprite generalQuality;
    public UISprite generalScore;
    public UILabel generalName;
    public UILabel generalLevel;
    public UIGrid recommendIcons;
    public GeneralColor generalColor;
    public GameObject spineRoot;
    public Transform left;
    public Transform right;
    public GameObject recommendArea;
    public UILabel recommendStr;
    public ListView listview;
    public GameObject attributeItem;
    public GeneralDetailAttribute attr;
    public GameObject generalCombTemp;
    public float itemGap = 25f;
    /// <summary>
    /// Deactivated combo rows handed back by returnItemHandler wait here, so getItemHandler can
    /// reuse them instead of instantiating again.
    /// </summary>
    Queue<GameObject> objPool = new Queue<GameObject>();
    /// <summary>
    /// List row i (for i of 1 or more) shows combos[i - 1]; row 0 is the attribute block.
    /// </summary>
    List<GeneralProxy.GeneralCombInfo> combos = new List<GeneralProxy.GeneralCombInfo>();
    /// <summary>
    /// Hidden copy of the combo template, kept only to measure row heights and never shown in the
    /// list.
    /// </summary>
    GameObject generalComboCountItem;
    GeneralComboTipItem countFucItem;
    bool isInit = false;
    /// <summary>
    /// Name of the Spine asset currently loaded for this dialog. It is empty when nothing is loaded
    /// or the load fell back to the sprite.
    /// </summary>
    string mLoadedSpineName = string.Empty;

    General ge;
    GeneralProxy.GeneralFinalInfo gnInfo;

    public void Init(General ge, GeneralProxy.GeneralFinalInfo generalFinalInfo, string allianceBossId)
    {
        this.ge = ge;
        this.gnInfo = generalFinalInfo;
        // The handlers are assigned only on the first Init; later calls reuse them, and they pick
        // up the new field values.
        if (!isInit)
        {
            InitList();
        }
        recommendStr.text = DI18n.T("dialog.general.recommendedtroop");
        // Cleared first so reopening with another general replaces the combos rather than
        // appending to them.
        combos.Clear();
        //初始化组合技数据
        combos.AddRange(App.ProxyMgr.GeneralProxy.GetGeneralComboByName(ge.name));
        string name = generalFinalInfo.name.ToLower();
        Utils.DestroyAllChildren(spineRoot);

        // The old Spine objects are destroyed and the old asset unloaded before the new load
        // starts, so at most one asset name is tracked.
        UnLoadPrefab();

        string spineName = "Spine_" + generalFinalInfo.avatar;
        // An alliance boss id replaces the avatar-based Spine name with one built from the boss
        // record's name.
        if (!string.IsNullOrEmpty(allianceBossId))
        {
            var bossData = GDSKit.alliance_boss.GetInstance(allianceBossId);
            string bossName = bossData.alliance_boss_name;
            spineName = "spine_boss_" + bossName;
        }

        // A null result means no Spine prefab, so the avatar sprite in img is shown instead. On
        // success the name is recorded so UnLoadPrefab can release it later.
        Utils.AddPrefab(this, spineName, spineRoot, new Vector3(0, 0, 0), (spine) =>
        {
            if (spine == null)
            {
                img.spriteName = generalFinalInfo.avatar;
                img.gameObject.SetActive(true);
            }
            else
            {
                img.gameObject.SetActive(false);
                mLoadedSpineName = spineName;
            }
        }, true);

        //初始化一些基本信息
        introTxt.text = DI18n.T("general." + name + ".desc");
        generalName.text = DI18n.T("general." + name + ".name");
        generalName.color = generalColor.GetGeneralColor(generalFinalInfo.quality);
        generalLevel.text = DI18n.T("common.level") + " " + ge.level;
        generalQuality.spriteName = "general_quality" + generalFinalInfo.quality;
        generalScore.spriteName = "general_score" + generalFinalInfo.score;
        // Only the first child of recommendIcons gets the troop icon; any other children are left
        // as they are.
        recommendIcons.GetChild(0).GetComponent<UISprite>().spriteName = "icon_" + generalFinalInfo.recommendedTroop;
        // The scroll position is reset before reloading, so a reopened dialog starts at the top.
        listview.ResetPosition();
        listview.ReloadData();
    }

    public void ShowOpenAnimation()
    {
        App.TaskMgr.Exec(OpenAnimation());
    }

    IEnumerator OpenAnimation()
    {
        yield break;
    }

    /// <summary>
    /// Releases the Spine asset when the dialog object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        UnLoadPrefab();
    }

    private void UnLoadPrefab()
    {
        if (!string.IsNullOrEmpty(mLoadedSpineName))
        {
            App.ResMgr.Unload(mLoadedSpineName, typeof(GameObject));
        }
        // Cleared in every case, so a second call never unloads the same asset twice.
        mLoadedSpineName = string.Empty;
    }

    void InitList()
    {
        if (generalComboCountItem == null)
        {
            // The measuring copy is parented to the dialog, flagged through SetCountHeight(true)
            // and then hidden.
            generalComboCountItem = GameObject.Instantiate(generalCombTemp) as GameObject;
            Utils.AddChildAndReset(gameObject, generalComboCountItem, true, true);
            countFucItem = generalComboCountItem.GetComponent<GeneralComboTipItem>();
            countFucItem.SetCountHeight(true); // 第一个计算高度
            generalComboCountItem.SetActive(false);
        }
        listview.getItemHandler = (int index) =>
        {
            GameObject item = null;
            // Row 0 always returns the same attributeItem, which never enters the pool.
            if (index == 0)
            {
                item = attributeItem;
                item.SetActive(true);
                return item;
            }
         
            if (objPool.Count > 0)
            {
                item = objPool.Dequeue();
            }
            else
            {
                item = GameObject.Instantiate(generalCombTemp) as GameObject;
            }
            item.SetActive(true);
            return item;
        };
        listview.updateItemDataHandler = (GameObject item, int index) =>
            {
                //初始化属性条目
                if (index == 0)
                    attr.SetData(ge, gnInfo, true, true, null);
                else
                {
                    GeneralComboTipItem comb = item.GetComponent<GeneralComboTipItem>();
                    comb.SetData(combos[index - 1]);
                }
            };
        // Row 0 is only hidden because it is reused directly; combo rows are hidden and queued for
        // reuse.
        listview.returnItemHandler = (GameObject item, int index) =>
        {
            //归还属性条目
            if (index == 0)
                item.SetActive(false);
            else
            {
                item.SetActive(false);
                objPool.Enqueue(item);
            }
        };
        // For example, 3 combos give 4 rows: one attribute row plus three combo rows.
        listview.getItemCountHandler = () =>
        {
            //属性和组合技的条目总和
            return combos.Count + 1;
        };
        // Heights are measured before display. Row 0 fills attr and reads its height, and combo
        // rows fill the hidden measuring item. Both add itemGap, so a measured height of 80 yields
        // 105.
        listview.getItemHeightHandler = (int index) =>
        {
            if (index == 0)
            {
                attr.SetData(ge, gnInfo, true, true, null);
                return attr.GetHeight() + itemGap;
            }
            else
            {
                //从combo读取
                GeneralProxy.GeneralCombInfo info = combos[index - 1];
                countFucItem.SetData(info);
                return countFucItem.GetHeight() + itemGap;
            }
        };
        isInit = true;
    }
}

public class GeneralDetailMediator : Mediator<GeneralDetailDialog>
{
    public GeneralDetailMediator()
    {

    }

    public override void OnRegister()
    {
        base.OnRegister();

    }

    public override void OnRemove()
    {
        base.OnRemove();
    }
    /// <summary>
    /// Accepts a General, a string id for a base general, or an object[] holding a General and an
    /// alliance boss id.
    /// </summary>
    public override void OnOpen(object param)
    {
        General ge = param as General;
        string allianceBossId = string.Empty;
        if (ge == null)
        {
            if (param is string)//根据汉语拼音id查找
            {
                ge = GeneralProxy.CreateOriginalGeneral(((string)param));
            }
            else//联盟boss
            {
                // Any other parameter type reaches this cast and throws InvalidCastException.
                object[] parameters = (object[])param;
                ge = (General)parameters[0];
                allianceBossId = (string)parameters[1];
            }
        }

        GeneralProxy.GeneralFinalInfo generalFinalInfo = App.ProxyMgr.GeneralProxy.GetGeneralFinalInfo(ge.name);
        GDSKit.general_stats general_info = GDSKit.general_stats.GetInstance(ge.name);
        // When the stats record's name and icon differ, a copy of the final info is made with name
        // set to the icon. The dialog then builds its name and description keys from the icon. The
        // copy does not carry score over, so the score sprite uses the new object's default.
        if (general_info.general_name != general_info.general_icon)//需要通过icon查找
        {
            GeneralProxy.GeneralFinalInfo tmpInfo = new GeneralProxy.GeneralFinalInfo();
            tmpInfo.name = general_info.general_icon;
            tmpInfo.avatar = generalFinalInfo.avatar;
            tmpInfo.quality = generalFinalInfo.quality;
            tmpInfo.recommendedTroop = generalFinalInfo.recommendedTroop;
            tmpInfo.skills = generalFinalInfo.skills;
            View.Init(ge, tmpInfo, allianceBossId);//使用图标信息显示介绍，[伪造信息并且拷贝]
        }
        else
            View.Init(ge, generalFinalInfo, allianceBossId);
    }

    public override void OnOpened()
    {
        View.ShowOpenAnimation();
    }
}
