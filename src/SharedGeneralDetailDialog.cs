/*
 * Read-only detail view of a general built from received detail data. The header, Spine load and
 * combo list work as in GeneralDetailDialog. It adds a star row driven by evolveTimes and
 * equipment slots filled from an equipment list. Init must build equipment_wearing_dic_ before
 * InitEquipmentSlot, because the slots read it. Clicking a slot that holds equipment selects it
 * and opens the equipment detail. Clicking the mask closes the detail and clears the selection.
 * Show and Hide toggle the whole dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class SharedGeneralDetailDialog : GUIDialog
{
    /// <summary>
    /// Number of star objects counted before stars switch to the starGood sprite.
    /// </summary>
    const int maxStarObjs = 5;
    const string starNormal = "general_star1";
    const string starGood = "general_star2";

    public LoadTexture img;
    public UISprite generalQuality;
    public UISprite generalScore;
    public UILabel generalName;
    public UILabel generalLevel;
    public UISprite troopIcon;
    public UIGrid starGrid;
    public GeneralColor generalColor;
    public GameObject spineRoot;
    public ListView listview;
	public List<GameObject> parentSlots;
	public GameObject generalEquipmentSlotTemplate;

    public GameObject attributeItem;
    public GeneralDetailAttribute attr;
    public GameObject generalCombTemp;

    Queue<GameObject> objPool = new Queue<GameObject>();
    List<GeneralProxy.GeneralCombInfo> combos = new List<GeneralProxy.GeneralCombInfo>();
    GameObject generalComboCountItem;
    GeneralComboTipItem countFucItem;
    bool isInit = false;
    string mLoadedSpineName = string.Empty;

    General ge;
    GeneralProxy.GeneralFinalInfo gnInfo;

    public float itemGap = 25f;

	//装备情况
	public List<proto_structs.Equipment> equipments_;
	/// <summary>
	/// Keyed by the 1-based slot index, which is also cast to EquipmentPostion.
	/// </summary>
	public Dictionary<int, GeneralEquipmentSlot> slots = new Dictionary<int, GeneralEquipmentSlot>();

	public GameObject generalDetailContainer;
	public GameObject generalDetailMask;
	public GameObject equipmentDetailTemplate;
	public EquipmentDetail equipmentDetailDialog;
	/// <summary>
	/// Selected slot index; 0 means no slot is selected.
	/// </summary>
	int selectWearPostion;
	/// <summary>
	/// Id of the equipment whose detail is open; empty when the detail is hidden.
	/// </summary>
	string showingWearId = string.Empty;

	/// <summary>
	/// Equipment by position. Built from equipments_ on each Init; when positions repeat, the later
	/// entry wins.
	/// </summary>
	Dictionary<EquipmentPostion, Equipment> equipment_wearing_dic_;

    public void Init(General ge, GeneralProxy.GeneralFinalInfo generalFinalInfo, List<proto_structs.Equipment> equipments)
    {
		equipments_ = equipments;
        this.ge = ge;
        this.gnInfo = generalFinalInfo;
        if (!isInit)
        {
            InitList();
        }
        combos.Clear();
        //初始化组合技数据
        combos.AddRange(App.ProxyMgr.GeneralProxy.GetGeneralComboByName(ge.name));
        string name = generalFinalInfo.name.ToLower();
        Utils.DestroyAllChildren(spineRoot);
        UnLoadPrefab();

        string spineName = "Spine_" + generalFinalInfo.avatar;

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
        generalName.text = DI18n.T("general." + name + ".name");
        generalName.color = generalColor.GetGeneralColor(generalFinalInfo.quality);
        generalLevel.text = DI18n.T("common.level") + " " + ge.level;
        generalQuality.spriteName = "general_quality" + generalFinalInfo.quality;
        generalScore.spriteName = "general_score" + generalFinalInfo.score;
        troopIcon.spriteName = "icon_" + generalFinalInfo.recommendedTroop;

        ShowStars(ge.evolveTimes);

        // Uses assignment rather than +=, so repeated Init calls do not stack mask handlers.
        UIEventListener.Get(generalDetailMask).onClick = OnMaskClick;

        listview.ResetPosition();
        listview.ReloadData();

		// The equipment detail widget is initialized, then the position map is built, then the
		// slots are built, because slot setup reads the map.
		equipmentDetailDialog.Init ();
		InitEquipmentData (equipments);
		InitEquipmentSlot ();
	}

    public void ShowOpenAnimation()
    {
        App.TaskMgr.Exec(OpenAnimation());
    }

    IEnumerator OpenAnimation()
    {
        yield break;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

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
        mLoadedSpineName = string.Empty;
    }

    void InitList()
    {
        if (generalComboCountItem == null)
        {
            generalComboCountItem = GameObject.Instantiate(generalCombTemp) as GameObject;
            Utils.AddChildAndReset(gameObject, generalComboCountItem, true, true);
            countFucItem = generalComboCountItem.GetComponent<GeneralComboTipItem>();
            countFucItem.SetCountHeight(true); // 第一个计算高度
            generalComboCountItem.SetActive(false);
        }
        listview.getItemHandler = (int index) =>
        {
            GameObject item = null;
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
				attr.SetData(ge, gnInfo,false,false,equipments_);
            else
            {
                GeneralComboTipItem comb = item.GetComponent<GeneralComboTipItem>();
                comb.SetData(combos[index - 1]);
            }
        };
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
        listview.getItemCountHandler = () =>
        {
            //属性和组合技的条目总和
            return combos.Count + 1;
        };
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

    /// <summary>
    /// Shows the first count children and hides the rest. Past maxStarObjs, the first (count -
    /// maxStarObjs) stars use starGood. For example, count 7 shows five stars: two good and three
    /// normal. Count 3 shows three normal stars. When count exceeds maxStarObjs, the grid must have
    /// at least maxStarObjs children, or the indexing fails.
    /// </summary>
    void ShowStars(int count)
    {
        var children = new List<Transform>();
        for (var idx = 0; idx < starGrid.transform.childCount; ++idx)
        {
            children.Add(starGrid.transform.GetChild(idx));
        }

        for (var idx = 1; idx <= children.Count; ++idx)
        {
            children[idx - 1].gameObject.SetActive(idx <= count);
        }

        if (count > maxStarObjs)
        {
            var starGoodNum = count - maxStarObjs;
            for (var idx = 0; idx < maxStarObjs; ++idx)
            {
                var star = children[idx].GetComponent<UISprite>();
                if (idx < starGoodNum)
                {
                    star.spriteName = starGood;
                }
                else
                {
                    star.spriteName = starNormal;
                }
            }
        }
        else
        {
            for (var idx = 0; idx < count; ++idx)
            {
                var star = children[idx].GetComponent<UISprite>();
                star.spriteName = starNormal;
            }
        }

        // Asks the grid to lay out again after children were shown or hidden.
        starGrid.repositionNow = true;
    }

	/// <summary>
	/// The equipments list must not be null, because its Count is read directly.
	/// </summary>
	void InitEquipmentData(List<proto_structs.Equipment> equipments)
	{
		equipment_wearing_dic_ = new Dictionary<proto_structs.EquipmentPostion, Equipment>();
		for (int i = 0; i < equipments.Count; i++)
		{
			if(equipment_wearing_dic_.ContainsKey(equipments[i].position))
			{
				equipment_wearing_dic_[equipments[i].position] = equipments[i];
			}
			else
			{
				equipment_wearing_dic_.Add(equipments[i].position,equipments[i]);
			}
		}
	}

	/// <summary>
	/// Slot i sits under parentSlots[i - 1]. A slot whose index is a defined EquipmentPostion shows
	/// its equipment or an empty state; any other index shows the lock state. Each slot is stored
	/// in slots under i.
	/// </summary>
	void InitEquipmentSlot()
	{
		for (int i = 1; i <= parentSlots.Count; i++) 
		{
			GameObject generalEquipmentSlot =  GameObject.Instantiate(generalEquipmentSlotTemplate) as GameObject;
			Utils.AddChildAndReset(parentSlots[i - 1],generalEquipmentSlot,true,true);
			Utils.SetActive(generalEquipmentSlot,true);
			UIEventListener.Get(generalEquipmentSlot).onClick = OnSlotClick;
			GeneralEquipmentSlot slot = generalEquipmentSlot.GetComponent<GeneralEquipmentSlot>();
			slot.Init();
			if(Enum.IsDefined(typeof(EquipmentPostion),i)) //在枚举定义内
			{
				if(equipment_wearing_dic_ != null && equipment_wearing_dic_.ContainsKey((EquipmentPostion)i))
				{
					slot.SetData(equipment_wearing_dic_[(EquipmentPostion)i]);
				}
				else
				{
					slot.ShowNullStatue(i, false);
				}
			}
			else//没有填入枚举的栏位
			{
				slot.ShowLockstate();
			}
			slots.Add(i,slot);
		}
	}

	/// <summary>
	/// A click on a position with no equipment is ignored; otherwise that slot is selected and its
	/// equipment shown.
	/// </summary>
	public void OnSlotClick(GameObject go)
	{
		GeneralEquipmentSlot slot = go.GetComponent<GeneralEquipmentSlot>();
		//空位
		if(!equipment_wearing_dic_.ContainsKey((EquipmentPostion)slot.GetPosition()))
		{
			return ;
		}
		SetSelectPosition(slot.GetPosition());
		ShowWearEquipmentDetail (slot.mEquipment);
	}

	void ShowWearEquipmentDetail(Equipment equipment)
	{
		// Clicking the equipment that is already shown does nothing.
		if(string.Equals(showingWearId,equipment.id))
			return;
		showingWearId = equipment.id;		
		Utils.SetActive (generalDetailContainer,true);
		equipmentDetailDialog.SetData (equipment,EquipmentDetail.ShowType.Share,EquipmentDetail.BackGroundType.One, 0, false);
	}

	void HideWearEquipmentDetail()
	{
		showingWearId = string.Empty;
		Utils.SetActive (generalDetailContainer,false);
	}

	/// <summary>
	/// The open detail and the current selection are each cleared only if present.
	/// </summary>
	public void OnMaskClick(GameObject go)
	{
		if(!string.IsNullOrEmpty(showingWearId)) 
		{
			HideWearEquipmentDetail();
		}
		if (selectWearPostion > 0) {
			SetSelectPosition (0);
		}
	}

	/// <summary>
	/// The old slot is deselected before the new one is selected; position 0 only clears the
	/// selection.
	/// </summary>
	void SetSelectPosition(int position)
	{
		if (selectWearPostion == position)
			return;
		if (selectWearPostion != 0) {
			slots [selectWearPostion].SetSelect (false);
		}
		selectWearPostion = position;
		if (selectWearPostion != 0) {
			slots [selectWearPostion].SetSelect (true);
		}
	}
}
