/*
 * Acts as the city scene's root controller, reachable through the static Current that is set on
 * wake. Its Init methods create the building manager and then the interactive helper, which
 * receives that manager. LateUpdate drives both every frame. While enabled, it routes three
 * interactive events to the helper. It also loads and controls the zombie managers, toggles a
 * damage effect based on city defence, and sets the camera's height cap from the scene detail
 * setting.
 */
using System;
using UnityEngine;

public class CityView : MonoBehaviour, EventKit.IEventListener
{
    private const string SlotPrefix = "Slot";
    public const float HIGH_DETAIL_CAMERAY = 14f;
    public const float MIDDLE_DETAIL_CAMERAY = 10f;
    public const float LOW_DETAIL_CAMERAY = 8f;
    public PhotoShopBlendAlphaRange DamageEffect;
    public Transform BuildingsRoot;
    public ResourceCollectionGroup resColloctAnim;
    [HideInInspector]
    public BuildingManager buildingManager;
    [HideInInspector]
    public ZombieManager zombieManager;
    [HideInInspector]
    public ZombieManagerFTE zombieManagerFte;
    public static CityView Current;
    public Camera CityCamera;
    private CityViewInteractive cityviewInteractive;
    private bool _battling;
    private bool _isCityWallCollapsed;

    private void Awake()
    {
        Current = this;
    }

    private void OnEnable()
    {
        // Registration is paired with removal in OnDisable, so events reach only an enabled view.
        App.EventMgr.Register(EventId.CityViewInteractiveFocusToSlot, this);
        App.EventMgr.Register(EventId.CityViewInteractiveClickTheSlot, this);
        App.EventMgr.Register(EventId.CityViewInteractiveTweenCameraTo, this);
    }

    private void OnDisable()
    {
        App.EventMgr.Remove(EventId.CityViewInteractiveFocusToSlot, this);
        App.EventMgr.Remove(EventId.CityViewInteractiveClickTheSlot, this);
        App.EventMgr.Remove(EventId.CityViewInteractiveTweenCameraTo, this);
    }

    /// <summary>
    /// The focus on a slot and the click on it that the tutorial, the quest guide and the building
    /// list post go to the city's interactive, as does the tutorial's camera move.
    /// </summary>
    public void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.CityViewInteractiveFocusToSlot)
        {
            // Each event carries its own parameter type: a uint slot id for focus, a Vector3 and
            // float pair for the camera move, and an int for a click. Any other event delivered
            // here is treated as a click. InitInteractive must have run before these events
            // arrive.
            this.cityviewInteractive.FocusToSlot((uint)param);
        }
        else if (eventId == EventId.CityViewInteractiveTweenCameraTo)
        {
            var move = (Tupple<Vector3, float>)param;
            this.cityviewInteractive.TweenCameraTo(move.Item1, move.Item2);
        }
        else
        {
            this.cityviewInteractive.ClickTheSlot((int)param);
        }
    }

    public void CheckIfCityInFire()
    {
        // The effect shows only when cityStatus is 0 and current defence is below maximum. For
        // example, 800 of 1000 shows it, while 1000 of 1000 or any other status hides it.
        if (App.ProxyMgr.CityProxy.city.cityStatus == 0)
        {
            if (App.ProxyMgr.CityProxy.GetCityNowDefense() < App.ProxyMgr.CityProxy.GetCityMaxDefense())
            {
                this.LoadDamageEffect();
            }
            else
            {
                this.UnloadDamageEffect();
            }
        }
        else
        {
            this.UnloadDamageEffect();
        }
    }

    public void ChangeZombieManagerFteStatus(ZombieRaidStateFte newState)
    {
        if (this.zombieManagerFte != null)
        {
            this.zombieManagerFte.ChangeStatus(newState);
        }
    }

    public void CleanZombieManagerFte()
    {
        if (this.zombieManagerFte != null)
        {
            this.zombieManagerFte.Clean();
        }
    }

    public void CreateZombieManager()
    {
        // Loading is skipped when a manager already exists. InitZombieManager loads the same
        // prefab without this check, and only when AppEnv.IsFTE is false.
        if (this.zombieManager == null)
        {
            App.ResMgr.Load<GameObject>("ZombieManager", prefab => {
                GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(prefab);
                obj2.name = "ZombieManager";
                this.zombieManager = obj2.GetComponent<ZombieManager>();
            }, error => Debug.LogError(error));
        }
    }

    public void CreateZombieManagerFte()
    {
        // Loads on every call, so a second call replaces the stored reference with a new instance.
        App.ResMgr.Load<GameObject>("ZombieManagerFTE", prefab => {
            GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(prefab);
            obj2.name = "ZombieManagerFTE";
            this.zombieManagerFte = obj2.GetComponent<ZombieManagerFTE>();
        }, error => Debug.LogError(error));
    }

    public CityBuildingSlot GetSlot(int index)
    {
        return this.buildingManager.GetSlot(index);
    }

    public CityViewInteractive GetInteractive()
    {
        return this.cityviewInteractive;
    }

    public GameObject GetZombieGiftBox()
    {
        if (this.zombieManagerFte != null)
        {
            return this.zombieManagerFte.GetGiftBox();
        }
        return null;
    }

    public void InitBuildingManager()
    {
        if (this.buildingManager == null)
        {
            // Created once, from the root that holds the slots, the collection animation group and
            // the camera.
            this.buildingManager = new BuildingManager(this.BuildingsRoot, this.resColloctAnim, this.CityCamera);
        }
    }

    public void InitInteractive()
    {
        if (this.cityviewInteractive == null)
        {
            // Receives buildingManager as it is now, so InitBuildingManager must run first, or the
            // helper gets null.
            this.cityviewInteractive = new CityViewInteractive(this.CityCamera, this.buildingManager);
        }
    }

    public void InitZombieManager()
    {
        if (!AppEnv.IsFTE)
        {
            App.ResMgr.Load<GameObject>("ZombieManager", prefab => {
                GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(prefab);
                obj2.name = "ZombieManager";
                this.zombieManager = obj2.GetComponent<ZombieManager>();
            }, error => Debug.LogError(error));
        }
    }

    public bool IsBattling()
    {
        return this._battling;
    }

    public bool IsCityWallCollapsed()
    {
        return this._isCityWallCollapsed;
    }

    private void LateUpdate()
    {
        if (this.cityviewInteractive != null)
        {
            this.cityviewInteractive.LateUpdate();
        }
        // This call has no null check, unlike the interactive above, so InitBuildingManager must
        // have run before the first LateUpdate.
        this.buildingManager.Update();
    }

    public void LoadDamageEffect()
    {
        this.DamageEffect.enabled = true;
    }

    private void Start()
    {
        this.UpdateDetailLevel();
        // A handler set on the GUI manager takes over. Otherwise the main chrome is shown, and
        // once it is, collect animation positions are synced. On the first login, the flag is also
        // set and a firstEnterCity Lua event is posted.
        if (App.GUIMgr.CitySceneLoadedHandler != null)
        {
            App.GUIMgr.CitySceneLoadedHandler();
        }
        else
        {
            App.GUIMgr.SwitchChrome(Chrome.ChromeType.MainChrome, delegate {
                if (this.buildingManager != null)
                {
                    this.buildingManager.SyncCollectAnimationPos();
                }
                if (!App.ProxyMgr.ApplicationProxy.isFirstLoginFinish)
                {
                    App.ProxyMgr.ApplicationProxy.isFirstLoginFinish = true;
                    object[] parameters = new object[] { true, (int)GarroNo.LuaDataType.BOOLEAN, "string" };
                    App.EventMgr.PostLuaEvent("firstEnterCity", parameters);
                }
            }, true);
        }
    }

    public void SetBattling(bool battling)
    {
        this._battling = battling;
        if (this._battling)
        {
            // Entering battle calls UnloadScaffold with 5. Leaving battle does nothing more here.
            this.buildingManager.UnloadScaffold(5);
        }
    }

    public void SetCityWallCollapsed(bool isWallCollapsed, bool playEffect)
    {
        this._isCityWallCollapsed = isWallCollapsed;
        // The flag is stored before the manager is told, so IsCityWallCollapsed already reports
        // the new state.
        this.buildingManager.SetWallCollapsed(isWallCollapsed, playEffect);
    }

    public void SetWallGunEffect(bool isShow)
    {
        if (this.zombieManagerFte != null)
        {
            this.zombieManagerFte.SetWallGunEffect(isShow);
        }
    }

    public void SetZombieManagerCanPickUpGiftBox(bool isCan)
    {
        if (this.zombieManagerFte != null)
        {
            this.zombieManagerFte.SetCanPickUpGiftBox(isCan);
        }
    }

    public void UnloadDamageEffect()
    {
        this.DamageEffect.enabled = false;
    }

    public void UnloadZombieManagerFte()
    {
        if (this.zombieManagerFte != null)
        {
            // The field is not cleared, but Unity's null checks treat the destroyed component as
            // null afterwards.
            UnityEngine.Object.DestroyImmediate(this.zombieManagerFte.gameObject);
            App.ResMgr.Unload("ZombieManagerFTE", typeof(GameObject));
        }
    }

    public void UpdateDetailLevel()
    {
        SceneCameraMgr component = base.GetComponent<SceneCameraMgr>();
        // Detail levels 3, 2 and 1 cap the camera height at 14, 10 and 8. Any other level keeps
        // the current cap, and the camera is reset in every case.
        if (App.GameSettingMgr.SceneDetailLevel == 3)
        {
            component.MaxCameraY = 14f;
        }
        else if (App.GameSettingMgr.SceneDetailLevel == 2)
        {
            component.MaxCameraY = 10f;
        }
        else if (App.GameSettingMgr.SceneDetailLevel == 1)
        {
            component.MaxCameraY = 8f;
        }
        component.ResetCamera();
    }

    public void ZombieManagerFteCreateZombie()
    {
        // Requires zombieManagerFte to be set, which means the load in CreateZombieManagerFte must
        // have completed.
        this.zombieManagerFte.CreatZombieFte();
    }
}
