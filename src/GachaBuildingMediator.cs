/*
 * Switches the gacha building between two effects: one while a free lucky draw is available, the
 * other otherwise. Registration finds the effect root child and starts a timer that re-checks the
 * draw state every 2 seconds. Each check loads and instantiates the needed effect on first use,
 * then sets the active flags of the effects that exist. Removal destroys each created effect,
 * unloads its resource and stops the timer.
 */
using System;
using UnityEngine;


public class GachaBuildingMediator : CityBuildingMediator
{
    private GameObject luckydraw_effect_obj_ = null;

    static string kLuckyDrawEffectName = "EF_xinhaobo";
    static string kLuckyDrawFreeEffectName = "EF_xinhaobo_0";

	static string kEffectRootName = "mesh_building_gacha";

    /// <summary>
    /// -1 means no timer; OnRemove destroys the timer only when the id is positive.
    /// </summary>
    private int timer_id_ = -1;

    private GameObject freeEffect;
    private GameObject root_obj_;


    public override void OnRegister()
    {
        base.OnRegister();

		root_obj_ = Utils.FindChild(gameObject, kEffectRootName);
		Utils.Assert(root_obj_ != null, string.Empty);

        timer_id_ = TimerManager.Instance().RepeatCallFunc(
            delegate(float dt)
            {
                CheckShouldShowEffect();

            }, 2.0f);


    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
    }

    public override void OnRemove()
    {
        base.OnRemove();
        if (luckydraw_effect_obj_ != null)
        {
            UnityEngine.Object.Destroy(luckydraw_effect_obj_);
            App.ResMgr.Unload(kLuckyDrawEffectName, typeof(GameObject));
            luckydraw_effect_obj_ = null;
        }
        if (freeEffect != null)
        {
            UnityEngine.Object.Destroy(freeEffect);
            App.ResMgr.Unload(kLuckyDrawFreeEffectName, typeof(GameObject));
            freeEffect = null;
        }

        if (timer_id_ > 0)
        {
            TimerManager.Instance().DestroyTimer(timer_id_);
        }
    }

    void CheckShouldShowEffect()
    {
        bool is_free_open = App.ProxyMgr.LuckyDrawProxy.IsCanFreeDraw();
        SetFreeEffectState(is_free_open);
        // The flags passed are always opposite, so at most one existing effect is active after a
        // check.
        SetVipEffectState(!is_free_open);
    }

    void SetFreeEffectState(bool isShow)
    {
        if (isShow && freeEffect == null)
        {
            // freeEffect is assigned inside the load callback, so it stays null until loading has
            // delivered the prefab.
            App.ResMgr.Load<GameObject>(kLuckyDrawFreeEffectName, delegate(GameObject obj)
            {
                freeEffect = GameObject.Instantiate(obj) as GameObject;
                
            });
            Utils.AddChildAndKeepLocal(root_obj_, freeEffect);
        }

        if (freeEffect != null)
        {
            freeEffect.SetActive(isShow);
        }
    }

    void SetVipEffectState(bool isShow)
    {
        if (isShow && luckydraw_effect_obj_ == null)
        {
            App.ResMgr.Load<GameObject>(kLuckyDrawEffectName, delegate(GameObject obj)
            {
                luckydraw_effect_obj_ = GameObject.Instantiate(obj) as GameObject;
            });
            Utils.AddChildAndKeepLocal(root_obj_, luckydraw_effect_obj_);
        }

        if (luckydraw_effect_obj_ != null)
        {
            luckydraw_effect_obj_.SetActive(isShow);
        }
    }

}
