/*
 * Shows an online gift popup. It first displays a closed gift box, then reveals the gifted item,
 * and for a multiplied gift it counts the multiplier up. Init builds the DropItem display once and
 * resets which parts are visible. Show plays a sound picked by the multiplier and schedules
 * ShowItem one second later. ShowItem and CritEffect drive the reveal. isEffectAniming keeps
 * clicks from closing the toaster until the reveal is done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OnlineGiftToaster : Toaster
{
    public UILabel title;
    public GameObject GiftBox;
    public GameObject icon;
    public UILabel multiply_label;
    public UILabel num_label;
    public GameObject parentItem;
    public GameObject icon_e;
    public UISprite frame_e;
    public LoadTexture icon_tex_e;
    public GameObject itemTmp;

    private DropItem item;
    /// <summary>
    /// Stays true from Show until ShowItem ends. While it is true, OnToaskerClick ignores clicks.
    /// </summary>
    private bool isEffectAniming = true;

    public class OnlineGiftToasterInfo : Toaster.ToasterInfo
    {
        public string itemName;
        public int num;
        
        public OnlineGiftToasterInfo(string itemName, int num)
        {
            toasterType = ToasterType.OnlineGift;
            blocked = true;
            this.itemName = itemName;
            this.num = num;
        }
    }


    public override void Init(ToasterInfo toasterInfo)
    {
        base.Init(toasterInfo);

        title.text = DI18n.T("toaster.claim_online_gift_reward");
        // The DropItem display is created only on the first Init and then reused.
        if (item == null)
        {
            GameObject itemGo = Object.Instantiate(itemTmp) as GameObject;
            Utils.AddChildAndReset(parentItem, itemGo);
            itemGo.SetActive(true);
            item = itemGo.GetComponent<DropItem>();
           
        }

        // Every Init returns to the closed-box state, with the item icon, the effect and the
        // multiplier labels hidden.
        Utils.SetActive(GiftBox, true);
        Utils.SetActive(icon, false);
        Utils.SetActive(icon_e, false);
        Utils.SetActive(num_label.gameObject, false);
        Utils.SetActive(multiply_label.gameObject, false);
    }

    public override IEnumerator Show(IEnumerator hideHdl, IEnumerator destroyHdl)
    {
        isEffectAniming = true;
        OnlineGiftToasterInfo info = _toasterInfo as OnlineGiftToasterInfo;
        // Only multipliers of 1, 2, 5 and 10 have a sound. Any other value plays none.
        if (info.num == 1)
        {
            App.SoundMgr.Play("se_other_gift_1");
        }
        else if (info.num == 2)
        {
            App.SoundMgr.Play("se_other_gift_2");
        }
        else if (info.num == 5)
        {
            App.SoundMgr.Play("se_other_gift_5");
        }
        else if (info.num == 10)
        {
            App.SoundMgr.Play("se_other_gift_10");
        }
        // ShowItem is scheduled one second after Show, so the box stays closed for that second.
        App.TaskMgr.Exec(new DelayTask(ShowItem(), 1f));
        yield return base.Show(hideHdl, destroyHdl);
    }

    protected IEnumerator ShowItem()
    {
        OnlineGiftToasterInfo info = _toasterInfo as OnlineGiftToasterInfo;

        Utils.SetActive(GiftBox, false);
        Utils.SetActive(icon, true);
        // The item is shown as a single unit with no count, and the multiplier appears through the
        // labels instead.
        DropItemVO vo = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_NORMAL, info.itemName, 1, DropItemVO.DropStyle.NoCount, true, false);

        this.item.SetData(vo);
        icon_tex_e.spriteName = vo.mItemInfo.iconName;
        frame_e.color = Utils.getQualityColor(vo.quality);
 
        // Each multiplier step is 0.3 seconds apart. For num 5, the display shows 2, 3, 4 and 5,
        // and clicks are accepted again about 1.5 seconds after the reveal. For num 1, the loop is
        // skipped.
        if (info.num > 1)
        {
            yield return Task.Wait(0.3f);
            for (int i = 2; i <= info.num; i++)
            {
                CritEffect(i);
                yield return Task.Wait(0.3f);
            }
        }

        Utils.SetActive(icon_e.gameObject, false);
        isEffectAniming = false;
    }

    /// <summary>
    /// Shows the multiplier labels and the effect icon, writes the current step number, and calls
    /// Play(0) on both Animators for every step.
    /// </summary>
    private void CritEffect(int show_num)
    {
        Utils.SetActive(multiply_label.gameObject, true);
        Utils.SetActive(num_label.gameObject, true);
        Utils.SetActive(icon_e.gameObject, true);

        num_label.text = show_num.ToString();
        icon_e.GetComponent<Animator>().Play(0);
        num_label.GetComponent<Animator>().Play(0);
    }

    public override void OnToaskerClick()
    {
        // While the reveal is running, the click is dropped and the toaster stays open.
        if (!isEffectAniming)
        {
            base.OnToaskerClick();
        }

        
    }
}
