/*
 * Drives the view of one building placed in a city slot. On wake it finds its named child objects,
 * and afterwards the slot and outside callers push data into it. SetData stores the building
 * record and writes its level into the label, hiding the label's parent for some buildings.
 * SetResData shows or hides the collect flag and fills its text and fan sprite from resource
 * counts. The other methods turn the collect flag and the two particle effects on or off, so each
 * one acts only when Awake found the matching child.
 */
using proto_structs;
using UnityEngine;

[ExecuteInEditMode]
public class CityBuilding : MonoBehaviour
{
    [HideInInspector]
    public CityBuildingSlot slot;
    [HideInInspector]
    public Building building;
    [HideInInspector]
    public TextMesh lblLevel;
    [HideInInspector]
    public CityProxy.BuildingLockStatus status = CityProxy.BuildingLockStatus.UNLOCKED;
    [HideInInspector]
    public BoxCollider collider;
    [HideInInspector]
    public GameObject levelUpFlag;
    public GameObject HUDMountPoint;
    public GameObject HUDMountPoint2;
    private GameObject goResCollect;
    private TextMesh lblResInfo;
    private FanSprite sprResRate;
    private GameObject ResCollectAnim;
    private GameObject BuildingCompleteAnim;

    private void Awake()
    {
        // Passing true includes inactive children, so effects that start hidden are still found. A
        // child whose name matches no case is ignored, and if two children share a name, the later
        // one in the traversal wins.
        Transform[] componentsInChildren = base.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            Transform transform = componentsInChildren[i];
            switch (transform.name)
            {
                case "lblLevel":
                    this.lblLevel = transform.GetComponent<TextMesh>();
                    break;

                case "ResCollectFlag":
                    this.goResCollect = transform.gameObject;
                    break;

                case "sprResRate":
                    this.sprResRate = transform.GetComponent<FanSprite>();
                    break;

                case "lblResInfo":
                    this.lblResInfo = transform.GetComponent<TextMesh>();
                    break;

                case "ResCollectAnim":
                    this.ResCollectAnim = transform.gameObject;
                    break;

                case "ef_building_complete":
                    this.BuildingCompleteAnim = transform.gameObject;
                    break;

                case "collider":
                    this.collider = transform.GetComponent<BoxCollider>();
                    break;

                case "levelUpFlag":
                    this.levelUpFlag = transform.gameObject;
                    break;
            }
        }
        // The level-up flag starts hidden, whatever its state in the prefab.
        if (this.levelUpFlag != null)
        {
            this.levelUpFlag.SetActive(false);
        }
    }

    public Vector3 GetCollectFlagPos()
    {
        // The check is on the collect flag, but the position is read from the fan sprite, so both
        // must have been found. With no collect flag the result is the world origin.
        return ((this.goResCollect != null) ? this.sprResRate.transform.position : Vector3.zero);
    }

    public void HideAllEffect()
    {
        if (this.goResCollect != null)
        {
            this.goResCollect.SetActive(false);
        }
        if (this.ResCollectAnim != null)
        {
            this.ResCollectAnim.SetActive(false);
        }
        if (this.BuildingCompleteAnim != null)
        {
            this.BuildingCompleteAnim.SetActive(false);
        }
    }

    public void PlayCompleteAnim()
    {
        if (this.BuildingCompleteAnim != null)
        {
            this.BuildingCompleteAnim.SetActive(true);
            // After the object is made active, Play is called on every particle system under it,
            // inactive ones included.
            ParticleSystem[] componentsInChildren = this.BuildingCompleteAnim.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                componentsInChildren[i].Play();
            }
        }
    }

    public void PlayResCollectAnim()
    {
        if (this.ResCollectAnim != null)
        {
            // Unlike PlayCompleteAnim, this does not activate ResCollectAnim. It only calls Play
            // on the particle systems beneath it.
            ParticleSystem[] componentsInChildren = this.ResCollectAnim.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                componentsInChildren[i].Play();
            }
        }
    }

    public void SetData(Building building)
    {
        this.building = building;
        if (this.lblLevel != null)
        {
            // Concatenating with an empty string turns the level number into text; for example,
            // level 7 gives "7".
            this.lblLevel.text = string.Empty + building.level;
        }
        if (null != this.lblLevel)
        {
            // The label's parent is hidden, not the label itself, for buildings whose function is
            // not available yet or that sit in a static slot. Nothing here shows it again, so a
            // later SetData for another building leaves it hidden.
            if (AppEnv.BuildingFunctionNotAviYet(building.name))
            {
                Utils.SetActive(this.lblLevel.transform.parent.gameObject, false);
            }
            else if (BuildingManager.IsStaticBuilding(building.slot))
            {
                Utils.SetActive(this.lblLevel.transform.parent.gameObject, false);
            }
        }
    }

    public void SetResData(int collectable, int capacity, int minCollectable)
    {
        if (this.goResCollect == null)
        {
            return;
        }
        // Below the minimum the flag is hidden, and the text and fill keep their old values. For
        // example, collectable 30, capacity 120 and minimum 10 show "30/120" with a fill of 0.25.
        if (collectable < minCollectable)
        {
            this.goResCollect.SetActive(false);
        }
        else
        {
            this.goResCollect.SetActive(true);
            if (this.lblResInfo)
            {
                this.lblResInfo.text = collectable + "/" + capacity;
            }
            if (this.sprResRate)
            {
                // With a capacity of 0 this float division gives infinity or NaN instead of
                // throwing.
                this.sprResRate.fillRate = ((float) collectable) / ((float) capacity);
            }
        }
    }
}
