/*
 * Chrome icon menu for daily activities. Its hint flag shows a glow effect while a daily reward or
 * kingdom quest can be claimed, or a tournament is unread. InitMenu installs a callback on the
 * hint flag that loads the effect the first time it is needed and then keeps its active state in
 * line with the notification state. It also localizes the label. The open and close coroutines end
 * at once, and a click posts a Lua event.
 */
using System.Collections;
using UnityEngine;


public class DailyActivityMenu : ChromeIconsMenu
{
    public UpgradeHintFlag updateHintHandle;
    public Vector2 hidePosition;
    public Vector2 appearPosition;
    public UILabel nameLb;
    private GameObject effect;

    public GameObject go { get => gameObject; }
    public bool isShown { get => true; }
    public bool hasNotify { get 
        {
            // Evaluated anew on every read, so each check in the hint callback queries all three
            // proxies again.
            return App.ProxyMgr.DailyActivityProxy.CanClaimReward() || App.ProxyMgr.DailyKingdomQuestProxy.IsKingdomQuestHaveCanClaimed() || App.ProxyMgr.TournamentProxy.HasUnreadTournament();
        }
    }


    public override IEnumerator OpeningAnimation()
    {
        yield break;
    }

    public override IEnumerator ClosingAnimation()
    {
        yield break;
    }

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        if ( updateHintHandle)
        {
            updateHintHandle.hdlActive = ()=>
            {
                // The effect prefab is requested only while no instance exists; the load callback
                // parents it under the hint flag at a fixed offset with sorting order -2.
                if (hasNotify &&effect == null)
                {
                    App.ResMgr.Load<GameObject>("Spr_EF_Sprite",
                        (go) =>
                        {
                            effect = GameObject.Instantiate(go);
                            effect.transform.SetParent(updateHintHandle.transform);
                            effect.transform.localScale = Vector3.one;
                            effect.transform.localPosition = new Vector3(-46, -8, 0);
                            var renderer = effect.GetComponentInChildren<Renderer>();
                            renderer.sortingOrder = -2;
                        },
                        (error) =>
                        {

                        });
                }

                // The load is asynchronous, so effect can still be null here and the toggle waits
                // for a later call. SetActive is only called when the desired state differs from
                // the current one.
                if (effect!=null)
                {
                    if(hasNotify && !effect.activeSelf)
                    {
                        Utils.SetActive(effect.gameObject, true);
                    }else if(!hasNotify && effect.activeSelf)
                    {
                        Utils.SetActive(effect.gameObject, false);
                    }
                }
               
                return hasNotify;
            };
        }

        // The label is optional; when it is assigned, it gets the localized text for the button
        // key.
        if (nameLb != null)
        {
            nameLb.text = DI18n.T("button.daily_activity");
        }
    }

    public void OnDailyActivityClick()
    {
        App.EventMgr.PostLuaEvent("dailyActivity", "active");
    }

}
