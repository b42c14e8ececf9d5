/*
 * Builds the resource statistics table: ten rows, each holding a silver, food and wood value,
 * covering totals, unprotected and robbable stock, hourly output and production buffs. Init wires
 * the buttons and gives the ListView pooled, fixed-height row callbacks; SetData then rebuilds the
 * row list from the city, VIP, research and buff proxies and reloads the list, and Dispose drops
 * the pool, rows and click handlers. Buff fractions are scaled by MULTIPLIER into integers, so
 * 0.25 becomes 250, which ResourceStatItem turns back into a percentage.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// 资源统计界面
/// 不考虑衙署级数和盟会研究的加成
/// </summary>
public class ResourceStatDialog : GUIDialog
{
    /// <summary>
    /// Fixed-point scale for buffs: a fraction multiplied by this and cast to UInt64 keeps three
    /// decimals, so 0.1234 is stored as 123.
    /// </summary>
    public const UInt64 MULTIPLIER = 1000;
    /// <summary>
    /// Seconds per hour; per-second production rates are multiplied by this to show hourly output.
    /// </summary>
    private const double HOUR_SECONDS = 3600d;
    /// <summary>
    /// Each add button invokes this with its own resource type.
    /// </summary>
    public Action<CityProxy.ResType> CallbackAddRes;
    public UILabel labelTitle;
    public UILabel labelDesc;
    public UIButton buttonTooltip;
    public ResourceStatItem itemTemplate;
    public ListView listView;

    public UIButton buttonAddSilver;
    public UIButton buttonAddFood;
    public UIButton buttonAddWood;

    /// <summary>
    /// Rows returned by the list view wait here hidden and are handed out again before any new row
    /// is instantiated.
    /// </summary>
    private Queue<ResourceStatItem> itemPool = new Queue<ResourceStatItem>();
    /// <summary>
    /// Every row reports this height to the list view, whatever its index.
    /// </summary>
    public float ITEM_HEIGHT = 100f;
    private CityProxy cityProxy;
    private VIPProxy vipProxy;
    private ResearchProxy researchProxy;
    private BuffDataProxy buffDataProxy;

    /// <summary>
    /// Rows in display order; SetData clears and refills it, and the list view reads its count and
    /// entries by index.
    /// </summary>
    private List<ResourceStat> statList = new List<ResourceStat>();

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        cityProxy = App.ProxyMgr.CityProxy;
        vipProxy = App.ProxyMgr.VIPProxy;
        researchProxy = App.ProxyMgr.ResearchProxy;
        buffDataProxy = App.ProxyMgr.BuffDataProxy;

        labelTitle.text = DI18n.T("dialog.resource_statistics.title");
        labelDesc.text = DI18n.T("dialog.resource_statistics.desc");

        UIEventListener.Get(this.buttonTooltip.gameObject).onClick = OnTooltipClick;
        UIEventListener.Get(this.buttonAddSilver.gameObject).onClick = OnAddSilver;
        UIEventListener.Get(this.buttonAddFood.gameObject).onClick = OnAddFood;
        UIEventListener.Get(this.buttonAddWood.gameObject).onClick = OnAddWood;

        // The template stays hidden; visible rows are clones of it.
        itemTemplate.gameObject.SetActive(false);
        listView.getItemCountHandler = () => {
            return statList.Count;
        };
        // Reuses a pooled row when one exists; only a freshly cloned row runs Init, since pooled
        // rows already ran it.
        listView.getItemHandler = (index) => {
            ResourceStatItem item = null;
            if (itemPool.Count > 0)
            {
                item = itemPool.Dequeue();
            }
            else
            {
                GameObject itemObj = GameObject.Instantiate(itemTemplate.gameObject);
                item = itemObj.GetComponent<ResourceStatItem>();
                item.Init();
            }

            item.gameObject.SetActive(true);
            return item.gameObject;
        };
        listView.getItemHeightHandler = (index) => {
            return ITEM_HEIGHT;
        };
        // Returned rows are hidden and pooled rather than destroyed.
        listView.returnItemHandler = (go, index) => {
            go.SetActive(false);
            ResourceStatItem item = go.GetComponent<ResourceStatItem>();
            itemPool.Enqueue(item);
        };
        // Fills a row from the statList entry at the list view's index.
        listView.updateItemDataHandler = (go, index) => {
            ResourceStatItem item = go.GetComponent<ResourceStatItem>();
            ResourceStat d = statList[index];
            item.SetData(d);
        };
    }

    public void SetData()
    {
        // Clearing first means repeated calls, as on every update event, replace the rows instead
        // of appending to them.
        statList.Clear();

        // 统计城内城外的总和
        statList.Add(new ResourceStat("dialog.resource_statistics.sum_all",
                                        GetTotalResource(CityProxy.ResType.SILVER),
                                        GetTotalResource(CityProxy.ResType.FOOD),
                                        GetTotalResource(CityProxy.ResType.WOOD),
                                        false,
                                        false));

        // 统计未受保护的资源值
        statList.Add(new ResourceStat("dialog.resource_statistics.unprotected",
                                        GetUnprotectedResource(CityProxy.ResType.SILVER),
                                        GetUnprotectedResource(CityProxy.ResType.FOOD),
                                        GetUnprotectedResource(CityProxy.ResType.WOOD),
                                        false,
                                        false));

        // 统计探子能够抢夺的资源值
        statList.Add(new ResourceStat("dialog.resource_statistics.can_rob",
                                        GetHijackResource(CityProxy.ResType.SILVER),
                                        GetHijackResource(CityProxy.ResType.FOOD),
                                        GetHijackResource(CityProxy.ResType.WOOD),
                                        false,
                                        false));

        // 统计产量总和
        statList.Add(new ResourceStat("dialog.resource_statistics.sum_produce",
                                        GetTotalProduceRate(CityProxy.ResType.SILVER),
                                        GetTotalProduceRate(CityProxy.ResType.FOOD),
                                        GetTotalProduceRate(CityProxy.ResType.WOOD),
                                        false,      // 是否显示%
                                        true));     // 资源产量单位要显示/小时

        // 统计主城产量
        statList.Add(new ResourceStat("dialog.resource_statistics.base_city_produce",
                                        GetMainProduceRate(CityProxy.ResType.SILVER),
                                        GetMainProduceRate(CityProxy.ResType.FOOD),
                                        GetMainProduceRate(CityProxy.ResType.WOOD),
                                        false,      // 是否显示%
                                        true));     // 资源产量单位要显示/小时

        // 统计据点产量
        statList.Add(new ResourceStat("dialog.resource_statistics.base_outpost_produce",
                                        GetOuterProduceRate(CityProxy.ResType.SILVER),
                                        GetOuterProduceRate(CityProxy.ResType.FOOD),
                                        GetOuterProduceRate(CityProxy.ResType.WOOD),
                                        false,      // 是否显示%
                                        true));     // 资源产量单位要显示/小时

        // 统计据点内政官加成
        statList.Add(new ResourceStat("dialog.resource_statistics.buff_outpost",
                                        GetOuterAdditive(CityProxy.ResType.SILVER),
                                        GetOuterAdditive(CityProxy.ResType.FOOD),
                                        GetOuterAdditive(CityProxy.ResType.WOOD),
                                        true,       // 是否显示%
                                        false));

        // 统计VIP加成
        statList.Add(new ResourceStat("dialog.resource_statistics.buff_vip",
                                        GetVIPAdditive(CityProxy.ResType.SILVER),
                                        GetVIPAdditive(CityProxy.ResType.FOOD),
                                        GetVIPAdditive(CityProxy.ResType.WOOD),
                                        true,       // 是否显示%
                                        false));

        // 统计科技加成
        statList.Add(new ResourceStat("dialog.resource_statistics.buff_research",
                                         GetResearchAdditive(CityProxy.ResType.SILVER),
                                         GetResearchAdditive(CityProxy.ResType.FOOD),
                                         GetResearchAdditive(CityProxy.ResType.WOOD),
                                         true,       // 是否显示%
                                         false));

        // 计算其他增益
        UInt64 silverOtherBuff = GetOtherAdditive(CityProxy.ResType.SILVER);
        UInt64 foodOtherBuff = GetOtherAdditive(CityProxy.ResType.FOOD);
        UInt64 woodOtherBuff = GetOtherAdditive(CityProxy.ResType.WOOD);

        statList.Add(new ResourceStat("dialog.resource_statistics.buff_others",
                                         silverOtherBuff,
                                         foodOtherBuff,
                                         woodOtherBuff,
                                         true,       // 是否显示%
                                         false));

        // Reloads the list view so it re-queries the row count and rebinds rows to the new
        // statistics.
        listView.ReloadData();
    }

    /// <summary>
    /// 界面关闭时要做的事
    /// </summary>
    public void Dispose()
    {
        // Clears the pool and the rows and unhooks the four button handlers; the pooled row
        // objects themselves are not destroyed here.
        itemPool.Clear();
        statList.Clear();
        UIEventListener.Get(this.buttonTooltip.gameObject).onClick = null;
        UIEventListener.Get(this.buttonAddSilver.gameObject).onClick = null;
        UIEventListener.Get(this.buttonAddFood.gameObject).onClick = null;
        UIEventListener.Get(this.buttonAddWood.gameObject).onClick = null;
    }

    /// <summary>
    /// 说明按钮被点击
    /// </summary>
    /// <param name="go"></param>
    private void OnTooltipClick(GameObject go)
    {
        // Shows the localised hint text in the common info tip dialog.
        App.GUIMgr.OpenDialog(GUIDialogId.CommonInfoTip, DI18n.T("hints.resource_statistics"));
    }

    /// <summary>
    /// 增加银子按钮被点击
    /// </summary>
    /// <param name="go"></param>
    private void OnAddSilver(GameObject go)
    {
        // Each add button passes only its resource type; no dialog is opened here.
        CallbackAddRes(CityProxy.ResType.SILVER);
    }

    /// <summary>
    /// 增加粮食按钮被点击
    /// </summary>
    /// <param name="go"></param>
    private void OnAddFood(GameObject go)
    {
        CallbackAddRes(CityProxy.ResType.FOOD);
    }

    /// <summary>
    /// 增加木材按钮被点击
    /// </summary>
    /// <param name="go"></param>
    private void OnAddWood(GameObject go)
    {
        CallbackAddRes(CityProxy.ResType.WOOD);
    }

    /// <summary>
    /// 获取总资源
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetTotalResource(CityProxy.ResType resType)
    {
        // The stored amount as the city proxy reports it, with no buffs or protection limit
        // applied.
        return cityProxy.GetResource(resType);
    }

    /// <summary>
    /// 获取超出保护上限的资源
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetUnprotectedResource(CityProxy.ResType resType)
    {
        UInt64 allRes = cityProxy.GetResource(resType);
        UInt64 protectedRes = cityProxy.GetResourceProtectLimit(resType);

        // Clamped at zero so the unsigned subtraction never wraps: 800 stored under a 1000
        // protection limit gives 0, while 1500 gives 500.
        return allRes > protectedRes ? allRes - protectedRes : (UInt64)0;
    }

    /// <summary>
    /// 获取能够抢夺的资源
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetHijackResource(CityProxy.ResType resType)
    {
        // Only the unprotected amount and the collect speed are passed to the script.
        UInt64 unprotectedRes = GetUnprotectedResource(resType);
        // Collectable speed of this resource, sent to the script along with the unprotected
        // amount.
        Int32 speed = cityProxy.GetResCollectableOfType(resType);

        //钩子访问
        var cal = LuaGameManager.instance().GetState().getTable("hijackFormula");
        // The robbable amount comes from the CalculateHijackRescource function of the Lua
        // hijackFormula table; its result is read as a double and truncated to UInt64.
        double res = (double)cal.invoke("CalculateHijackRescource", unprotectedRes, speed);
        return (UInt64)(res);
    }

    /// <summary>
    /// 获取产量总和
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetTotalProduceRate(CityProxy.ResType resType)
    {
        // Per-second rate times 3600, rounded: 0.5 per second shows as 1800. The total uses the
        // All filter with the last argument true, unlike the main and outpost rows, which pass
        // false.
        return (UInt64)Math.Round(cityProxy.GetProductRateOfType(resType, CityProxy.CityFilterType.All, true) * HOUR_SECONDS);
    }

    /// <summary>
    /// 获取主城的单位时间产量
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetMainProduceRate(CityProxy.ResType resType)
    {
        // Main city only, with the same hourly conversion and rounding as the total.
        return (UInt64)Math.Round(cityProxy.GetProductRateOfType(resType, CityProxy.CityFilterType.Main, false) * HOUR_SECONDS);
    }

    /// <summary>
    /// 获取据点的单位时间产量
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetOuterProduceRate(CityProxy.ResType resType)
    {
        // Outposts only, converted to an hourly figure the same way.
        return (UInt64)Math.Round(cityProxy.GetProductRateOfType(resType, CityProxy.CityFilterType.Outer, false) * HOUR_SECONDS);
    }

    /// <summary>
    /// 获取外城(据点)加成
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetOuterAdditive(CityProxy.ResType resType)
    {
        // Outpost buff fraction scaled to fixed point, truncating beyond three decimals.
        return (UInt64)(cityProxy.GetOuterCityResAdditive(resType) * MULTIPLIER);
    }

    /// <summary>
    /// 获取VIP加成
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetVIPAdditive(CityProxy.ResType resType)
    {
        int vipLevel = vipProxy.VIPLevel();
        // A VIP level of 0 or below looks up no table row, so the buff is 0.
        GDSKit.vip vip = vipLevel > 0 ? GDSKit.vip.GetInstance(vipLevel) : null;

        if (vip != null)
        {
            float p = 0f;
            // Picks the production speed field for the requested resource; any other type leaves p
            // at 0.
            switch (resType)
            {
                case CityProxy.ResType.SILVER:
                    p = vip.silver_production_speed;
                    break;
                case CityProxy.ResType.FOOD:
                    p = vip.food_production_speed;
                    break;
                case CityProxy.ResType.WOOD:
                    p = vip.wood_production_speed;
                    break;
                default:
                    break;
            }

            // Scaled like the other buffs, so a VIP speed of 0.1 becomes 100.
            return (UInt64)(p * MULTIPLIER);
        }

        return 0;
    }

    /// <summary>
    /// 获取科技加成，注意：科技不依赖衙门，因此这里不会获取衙门加成和研究的加成
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetResearchAdditive(CityProxy.ResType resType)
    {
        // Research buff fraction in the same three-decimal fixed point.
        return (UInt64)(researchProxy.GetProduceBuff(resType) * MULTIPLIER);
    }

    /// <summary>
    /// 获取其他加成：总加成减去据点、VIP和科技加成
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private UInt64 GetOtherAdditive(CityProxy.ResType resType)
    {
        // 获取据点内政官加成
        UInt64 outerBuff = GetOuterAdditive(resType);

        // 获取VIP加成
        UInt64 vipBuff = GetVIPAdditive(resType);
        UInt64 resBuff = GetResearchAdditive(resType);
        // Sum of the three buffs that have their own rows, each already truncated to fixed point.
        UInt64 baseBuff = outerBuff + vipBuff + resBuff;

        // Total production buff from the buff proxy, scaled by 1000d, which equals MULTIPLIER.
        UInt64 allBuff = (UInt64)(buffDataProxy.GetResourceProduceBuff(resType) * 1000d);
        
        // Other buffs are whatever the total exceeds the listed ones by, floored at 0: a total of
        // 350 with listed 100, 50 and 150 leaves 50.
        return allBuff > baseBuff ? allBuff - baseBuff : 0;
    }
}

/// <summary>
/// 资源统计Item，负责显示资源统计列表中的每一行数据
/// </summary>
public class ResourceStatItem : MonoBehaviour
{
    public UILabel labelResName;
    public UILabel labelSilver;
    public UILabel labelFood;
    public UILabel labelWood;

    /// <summary>
    /// Sets the three value labels to the Short number display type; runs once for each cloned row.
    /// </summary>
    public void Init()
    {
        labelSilver.numberShowType = UILabel.NumShowType.Short;
        labelFood.numberShowType = UILabel.NumShowType.Short;
        labelWood.numberShowType = UILabel.NumShowType.Short;
    }

    public void SetData(ResourceStat stat)
    {
        // The row name is the stat key passed through DI18n.T.
        labelResName.text = DI18n.T(stat.key);
        labelSilver.text = GetStrValue(stat.silver, stat.isPercent, stat.isRate);
        labelFood.text = GetStrValue(stat.food, stat.isPercent, stat.isRate);
        labelWood.text = GetStrValue(stat.wood, stat.isPercent, stat.isRate);
    }

    /// <summary>
    /// 获取具体资源值的字符表示
    /// </summary>
    /// <param name="value">末尾3位为小数值的说明，由于协议不能传允许使用小数，因此使用这种伪小数</param>
    /// <param name="isPercent">是否显示百分比</param>
    /// <param name="isRate">是否显示为比率</param>
    /// <returns></returns>
    private string GetStrValue(UInt64 value, bool isPercent, bool isRate)
    {
        // Percent rows convert the fixed-point value; other rows show the integer as it is, and
        // rate rows then append a slash and the localised hour word.
        string str;
        if (isPercent)
        {
            str = GetPercentVaue(value);
        }
        else
        {
            str = value.ToString();
        }

        // 是否上面数字要显示成以"/小时"为单位的比值
        if (isRate)
        {
            str += "/" + DI18n.T("common.hour");
        }

        return str;
    }

    /// <summary>
    /// 获取百分比的值
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private string GetPercentVaue(UInt64 value)
    {
        // Fixed point back to percent: 250 / 1000 * 100 = 25, rounded and printed as 25%; 123
        // gives 12.3, which rounds to 12%.
        double val = (double)value * 1.0 / 1000 * 100;
        val = Math.Round(val);
        return (((int)val).ToString() + "%");
    }
}
