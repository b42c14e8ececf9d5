/*
 * Toaster that shows a single effect prefab. Init picks a resource name from the info's effect
 * type, loads it asynchronously under effectObjParent, and schedules a delayed task that removes
 * the toaster after showTime seconds. StartAnim holds back the base animation until the effect
 * instance exists. OnDestroy unloads the resource only if it was instantiated.
 */
using UnityEngine;

public class EffectToaster : Toaster
{
    public enum EffectToasterType 
    {
        UseChestItem,
    }

    public class EffectToasterInfo : ToasterInfo
    {
        public EffectToasterType effectType;
        public EffectToasterInfo()
        {
            toasterType = ToasterType.Effect;
            blocked = true;
        }
    }

    public GameObject effectObjParent;

    private GameObject mEffect;
    private EffectToasterInfo mToasterInfo;

    public float showTime = 0;

    private string mEffectName = string.Empty;

    public override void Init(ToasterInfo toasterInfo)
    {
        base.Init(toasterInfo);

        // toasterInfo must be an EffectToasterInfo; any other type makes the cast yield null and
        // the switch below throw.
        mToasterInfo = toasterInfo as EffectToasterInfo;

        switch(mToasterInfo.effectType)
        {
            case EffectToasterType.UseChestItem:
            {
                mEffectName = "ChestItemUseEffect";
                break;
            }
        }

        if (!string.IsNullOrEmpty(mEffectName))
        {
            App.ResMgr.LoadAsync<GameObject>(this, mEffectName, res => // 按需适配加载
            {
                mEffect = Instantiate(res) as GameObject;
                Utils.AddChildAndReset(effectObjParent, mEffect);
            }, error => // 资源加载失败
            {

            });
        }

        // Calling RemoveToaster here only builds the iterator; OnToaskerClick does not run until
        // the DelayTask steps it.
        App.TaskMgr.Exec(new DelayTask(this.RemoveToaster(), this.showTime));
    }

    System.Collections.IEnumerator RemoveToaster()
    {
        this.OnToaskerClick();
        yield return null;
    }

    public override System.Collections.IEnumerator StartAnim()
	{
		// Waits one frame at a time until the load callback in Init has set mEffect.
		while(mEffect == null)
		{
			yield return null;
		}
 
		yield return base.StartAnim();
	}

    void OnDestroy()
    {
        if (mEffect != null)
        {
            App.ResMgr.Unload(mEffectName, typeof(GameObject));
        }
    }
}
