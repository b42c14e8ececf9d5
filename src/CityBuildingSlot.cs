/*
 * Serves as the anchor under which a city building, its scaffold and short-lived effects are
 * parented. AddBuilding links the slot and the building in both directions, and CityBuilding.slot
 * and GetCollectAnimationPos rely on that link. Effects play at once and are destroyed two seconds
 * later by a coroutine. Clear removes every child object.
 */
using System;
using System.Collections;
using UnityEngine;

[ExecuteInEditMode]
public class CityBuildingSlot : MonoBehaviour
{
    public int buildingIndex;
    [HideInInspector]
    public CityBuilding building;

    public void AddBuilding(CityBuilding building)
    {
        if (building != null)
        {
            // The building is parented before the links are set. A null building leaves the
            // current one in place.
            Utils.AddChildAndReset(base.gameObject, building.gameObject, true, true);
            this.building = building;
            building.slot = this;
        }
    }

    public void AddEffect(GameObject effect)
    {
        Utils.AddChildAndReset(base.gameObject, effect, true, true);
        ParticleSystem[] componentsInChildren = effect.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            componentsInChildren[i].Play();
        }
        // The coroutine runs on this slot, so if the slot is disabled or destroyed first, the
        // coroutine does not destroy the effect.
        base.StartCoroutine(this.DelayDestroy(effect, 2f));
    }

    public void AddScaffold(GameObject scaffold)
    {
        if (scaffold != null)
        {
            foreach (Transform transform in base.transform)
            {
                // A child is hidden when its name contains "building" and none of the excluded
                // words. Only direct children of the slot are checked.
                if (((transform.name.Contains("building") && !transform.name.Contains("fortress")) && (!transform.name.Contains("wall") && !transform.name.Contains("sentry"))) && ((!transform.name.Contains("economycenter") && !transform.name.Contains("militarycenter")) && ((!transform.name.Contains("building_lv0") && !transform.name.Contains("officerquarter")) && !transform.name.Contains("researchcenter"))))
                {
                    // Only renderers on active objects are found. They are disabled, not
                    // destroyed, and nothing in this class enables them again.
                    SpriteRenderer[] componentsInChildren = transform.GetComponentsInChildren<SpriteRenderer>();
                    for (int i = 0; i < componentsInChildren.Length; i++)
                    {
                        componentsInChildren[i].enabled = false;
                    }
                    MeshRenderer[] rendererArray2 = transform.GetComponentsInChildren<MeshRenderer>();
                    for (int j = 0; j < rendererArray2.Length; j++)
                    {
                        rendererArray2[j].enabled = false;
                    }
                }
            }
            Utils.AddChildAndReset(base.gameObject, scaffold, true, true);
        }
    }

    public void Clear()
    {
        // Iterating from the last child down keeps the indexes valid while children are removed.
        for (int i = base.transform.childCount - 1; i >= 0; i--)
        {
            NGUITools.Destroy(base.transform.GetChild(i).gameObject);
        }
    }

    private IEnumerator DelayDestroy(UnityEngine.Object obj, float duration)
    {
        yield return new WaitForSeconds(duration);
        UnityEngine.Object.Destroy(obj);
    }

    public Vector3 GetCollectAnimationPos()
    {
        // Falls back to the slot's own position when no building has been added.
        return ((this.building != null) ? this.building.GetCollectFlagPos() : base.transform.position);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
