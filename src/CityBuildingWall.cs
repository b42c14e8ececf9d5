/*
 * Controls the city wall's extra visuals: archer towers placed along it, a blast effect when it is
 * damaged, and per-gun fire effects. The instance registers itself in cur_instance on wake. In the
 * home city, InitCityTowers reads the archer layout for the current wall level, loads the tower
 * prefab and places one tower for each set bit at a fixed position from ARROW_POS_LIST.
 * DisposeCityTowers destroys those towers. When the view is in another player's city battle, Start
 * passes the defender's wall level to the sibling CityBuilding so its level label is correct.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CityBuildingWall : MonoBehaviour
{
    public const int GUN_COUNT = 5;
    public static CityBuildingWall cur_instance = null;
    /// <summary>
    /// Holds 24 world positions, one for each bit of the archer layout. InitCityTowers uses index
    /// 23 minus the bit number, so the highest bit takes the first entry.
    /// </summary>
    public static readonly Vector3[] ARROW_POS_LIST = new Vector3[] {
        new Vector3(-2.474823f, 0.7000003f, -6.347694f),
        new Vector3(-1.300001f, 0.6999998f, -7.599999f),
        new Vector3(-3.400001f, 0.8000001f, -5.2f),
        new Vector3(-2.366305f, 0.6000003f, -6.370949f),
        new Vector3(-1.700001f, 0.6999999f, -7.2f),
        new Vector3(-3.817748f, 0.7f, -4.706474f),
        new Vector3(-5.1f, 0.7000003f, -3.800001f),
        new Vector3(-5.1f, 0.7000003f, -3.800001f),
        new Vector3(-3.3f, 0.7f, -5.300001f),
        new Vector3(-4.031239f, 0.7f, -4.455543f),
        new Vector3(-1.6f, 0.6999999f, -7.3f),
        new Vector3(-1.400001f, 0.6999998f, -7.5f),
        new Vector3(-2.577988f, 0.7000003f, -6.199903f),
        new Vector3(-4.182116f, 0.699f, -4.283659f),
        new Vector3(-3.400001f, 0.7f, -5.400001f),
        new Vector3(-3.3f, 0.8000001f, -5.6f),
        new Vector3(-4.9f, 0.7000002f, -4f),
        new Vector3(0f, 0.6999997f, -8.8f),
        new Vector3(-1.1f, 0.6999999f, -7.8f),
        new Vector3(-0.2000003f, 0.6999997f, -8.7f),
        new Vector3(-2.3f, 0.6999999f, -6.6f),
        new Vector3(-0.4000006f, 0.5999998f, -8.3f),
        new Vector3(-0.3000011f, 0.6999997f, -8.5f),
        new Vector3(-2.7f, 0.7f, -6.1f)
    };
    private const int FrontPiece = 5;
    public GameObject blastEffectRoot;
    public GameObject[] gunFireEffectList;
    private Dictionary<int, List<GameObject>> _damagedGoMap = new Dictionary<int, List<GameObject>>();
    private GameObject objBlastEffects;
    private List<GameObject> towerManList = new List<GameObject>();
    private bool towerInitialized;
    /// <summary>
    /// Uniform scale that InitSingleTower gives every tower.
    /// </summary>
    public static Vector3 towerLocalSacle = new Vector3(0.44f, 0.44f, 0.44f);

    private void Awake()
    {
        cur_instance = this;
    }

    public static void InitSingleTower(GameObject tower, int index, int factionID = 1)
    {
        // Placed in the battle view's actor root when one exists, with world position, scale and
        // rotation then set explicitly.
        if (BattleV3.BattleViewNew.Instance != null)
        {
            tower.transform.SetParent(BattleV3.BattleViewNew.Instance.ActorRoot.transform, true);
        }
        tower.transform.position = ARROW_POS_LIST[index];
        tower.transform.localScale = towerLocalSacle;
        tower.transform.eulerAngles = Vector3.zero;
        // Outside battle the green channel stays at 255. In battle it comes from the squad hue for
        // the defender (faction 1) or the other side. Either way it is divided by 255 to form the
        // colour.
        float num2 = 255f;
        if (BattleV3.BattleViewNew.Instance != null)
        {
            bool isDefender = factionID == 1;
            num2 = BattleV3.BattleUtil.SquadHUE(isDefender);
        }
        // Only the first sprite renderer found is tinted, and a tower without one throws here.
        SpriteRenderer componentInChildren = tower.GetComponentInChildren<SpriteRenderer>();
        componentInChildren.color = new Color(0.9490196f, num2 / 255f, 0.8988235f);
    }

    private bool IsInOtherPlayerCityBattle()
    {
        return ((((null != App.SceneMgr) && App.SceneMgr.IsInCityBattleScene) && (null != BattleV3.BattleViewNew.Instance)) && (null != BattleV3.BattleViewNew.Instance.BattleData));
    }

    public void InitCityTowers()
    {
        // Runs only in the city scene and only while towers are not initialized. The flag is set
        // right after the load starts, so a second call before the prefab arrives creates no
        // second set.
        if (!this.towerInitialized && (App.SceneMgr.CurrentSceneId == SceneId.scn_city))
        {
            proto_structs.Building building = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Wall.ToString().ToLower());
            GDSKit.building_wall b = GDSKit.building_wall.GetInstance((int) building.level);
            int archer_layout = b.archer_counts;
            Vector3 forward = CityView.Current.CityCamera.transform.forward;
            App.ResMgr.LoadAsync<GameObject>(this, "towerman", delegate (GameObject obj) {
                for (int i = 0x17; i >= 0; i--)
                {
                    // For example, an archer_counts of 0b101 has only bits 2 and 0 set among bits
                    // 23 to 0, which places towers at list entries 21 and 23.
                    int num2 = (archer_layout >> i) & 1;
                    if (num2 == 0)
                    {
                        continue;
                    }
                    else
                    {
                        GameObject tower = UnityEngine.Object.Instantiate<GameObject>(obj);
                        tower.name = "arrow_tower_city_" + i;
                        InitSingleTower(tower, 0x17 - i, 1);
                        this.towerManList.Add(tower);
                    }
                }
            }, err => Debug.LogError("###InitCityTowers failed: " + err));
            // The flag is set even if the load later fails, so no retry happens until
            // DisposeCityTowers resets it.
            this.towerInitialized = true;
        }
    }

    public void DisposeCityTowers()
    {
        if (!this.towerInitialized)
        {
            return;
        }
        foreach (GameObject tower in this.towerManList)
        {
            if (tower != null)
            {
                // Each tower is detached before it is destroyed immediately. Towers already
                // destroyed elsewhere fail the null check and are skipped.
                tower.transform.SetParent(null);
                UnityEngine.Object.DestroyImmediate(tower);
            }
        }
        this.towerManList.Clear();
        this.towerInitialized = false;
    }

    private void OnDisable()
    {
    }

    private void OnEnable()
    {
    }

    public void SetDamaged(bool damaged, bool playBlastEffect = true)
    {
        if (damaged)
        {
            if (playBlastEffect)
            {
                // The blast prefab is loaded and instantiated once and reused on later damage.
                // With playBlastEffect false nothing changes, so an existing effect keeps its
                // current state.
                if (null == this.objBlastEffects)
                {
                    GameObject prefab = App.ResMgr.LoadSync<GameObject>("ef_battle_wall_blast");
                    this.objBlastEffects = UnityEngine.Object.Instantiate<GameObject>(prefab);
                    Utils.AddChildAndReset(this.blastEffectRoot, this.objBlastEffects, false, false);
                }
                this.objBlastEffects.SetActive(true);
            }
        }
        else if (null != this.objBlastEffects)
        {
            // The effect is destroyed, not hidden. Afterwards the field compares equal to null
            // under Unity's rules, so the next damage creates it again.
            UnityEngine.Object.DestroyImmediate(this.objBlastEffects);
        }
    }

    private void Start()
    {
        if (this.IsInOtherPlayerCityBattle())
        {
            proto_structs.Building building = new proto_structs.Building {
                level = BattleV3.BattleViewNew.Instance.BattleData.defender.wall_lvl,
                name = "wall"
            };
            // Expects a CityBuilding on the same object. Through SetData, wall_lvl becomes the
            // text of the level label.
            base.gameObject.GetComponent<CityBuilding>().SetData(building);
        }
    }

    public void ShowGunFireEffect(int[] target_list)
    {
        if ((this.gunFireEffectList != null) && (this.gunFireEffectList.Length != 0))
        {
            // Element i of target_list drives gun effect i, so target_list must be no longer than
            // gunFireEffectList. A positive value shows the effect; zero or less hides it.
            for (int i = 0; i < target_list.Length; i++)
            {
                Utils.SetActive(this.gunFireEffectList[i], target_list[i] > 0);
            }
        }
    }
}
