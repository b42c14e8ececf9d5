/*
 * One tab in the shop filter bar. Init names it after its filter type, and for the mystery shop it
 * ties the hint flag to free availability. SetUnlock shows or hides the tab; the first time a tab
 * is shown unlocked, its scale tweens play once, a player-config key keeps them from playing
 * again, and a timer resets them after playEffectTime.
 */
using UnityEngine;
using System;

public class ItemViewTypeMenu : MonoBehaviour
{
    [UIComponentBindingAttribute]
    public UIToggle toggle;

    public float playEffectTime = 0;
	private string mSaveConfigKey;
    private TweenScale[] mScaleEffect;
    /// <summary>
    /// int.MinValue marks that no timer was scheduled; OnDestroy cancels only when one was.
    /// </summary>
    private int mTimeId = int.MinValue;
    
    public ItemFilterType itemType { get; private set; }

    public void Init(ItemFilterType type)
    {
        itemType = type;

        UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>(true);
        // Passing true includes inactive children, so hidden labels get the name too.
        for (int i = 0; i < labels.Length; ++i)
            labels[i].text = ItemFilterVO.GetFilterTypeName(itemType);

        if (itemType == ItemFilterType.MysteryShop)
        {
            UpgradeHintFlag flag = gameObject.GetComponentInChildren<UpgradeHintFlag>();
            // The hint flag is active while the mystery shop has a free use available.
            flag.hdlActive = () =>
                {
                    return App.ProxyMgr.PlayerItemProxy.CanMisteryShopFree();
                };

        }
    }

    public void SetUnlock(bool isUnlocked)
    {
        gameObject.SetActive(isUnlocked);
		if (isUnlocked) {
            // Built once from the type, e.g. "ItemViewShowEffect" followed by the enum name.
            if (mSaveConfigKey == null)
                mSaveConfigKey = "ItemViewShowEffect" + itemType.ToString();

            // An empty config value means the effect has not played for this key; writing "true"
            // below stops it from playing again.
            if (String.IsNullOrEmpty(GameUtils.GetPlayerConfig(mSaveConfigKey, string.Empty))) {
					mScaleEffect = gameObject.GetComponentsInChildren<TweenScale> ();
					for (int i = 0; i < mScaleEffect.Length; ++i) {
						mScaleEffect [i].Play ();
					}
					GameUtils.WritePlayerConfig (mSaveConfigKey, "true");
                    // After playEffectTime, each tween snaps back to its from scale and is
                    // disabled.
                    mTimeId = TimerManager.Instance().DelayCallFunc(new TimerManager.TimerTickDelegate((dt) =>
                        {
                            if (mScaleEffect != null)
                            {
                                for (int i = 0; i < mScaleEffect.Length; ++i)
                                {
                                    mScaleEffect[i].transform.localScale = mScaleEffect[i].from;
                                    mScaleEffect[i].enabled = false;
                                }
                            }
                        }), playEffectTime);
			}
		}
    }

    public void SetSelectState(bool selected)
    {
        toggle.value = selected;
    }

    public bool IsCurSelected()
    {
        return toggle.value;
    }

    void OnDestroy()
    {

        // Cancels a pending timer so its callback cannot touch the tweens after this object is
        // destroyed.
        if (mTimeId != int.MinValue)
            TimerManager.Instance().DestroyTimer(mTimeId);
    }
}
