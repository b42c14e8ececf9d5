/*
 * Displays one equipment cell: a quality-based icon and frame tint, the star rating, the level,
 * and markers for locked, equipped, selected, new and notify. Each marker is a bool property whose
 * setter also toggles its sprite, so state and visuals change together. SetData fills everything
 * from an Equipment and resets the notify marker. ShowLockState lets a host hide lock icons even
 * on locked equipment. Purple quality and above get a tinted effect object that is created once
 * and reused across SetData calls.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class EquipmentItem : MonoBehaviour
{
    public UISprite spriteEquipIcon;
    public UISprite spriteEquipFrame;
    public UISprite spriteHighlight;
    public GeneralStars stars;
    public UISprite spriteNew;
    public UISprite spriteNotify;
    public UISprite spriteSelected;
    public UISprite spriteLocked;
    public UISprite spriteEquiped;
	public UILabel labelLevel;
	public GameObject levelBg;

	public GameObject effect_template;
	
	[HideInInspector] public Equipment Equipment;
	private UIToggle toggle;
	private GameObject obj_quality_effect;
	
	private bool isSelected;
	private bool isNew;
	private bool hasNotify;
	/// <summary>
	/// Starts as true, so lock icons show unless a host turns them off.
	/// </summary>
	private bool showLockState = true;

	public void Init(bool enableHighlight)
	{
		// With highlight off, the toggle component is disabled and its highlight sprite is hidden.
		toggle = GetComponent<UIToggle>();
		toggle.enabled = enableHighlight;
		spriteHighlight.gameObject.SetActive(enableHighlight);
	}

	public void SetData(Equipment equipment, bool noLevel = false)
	{
		Equipment = equipment;

        spriteEquipIcon.spriteName = EquipmentProxy.GetEquipmentIconName(equipment.quality, equipment.position);
        stars.SetData(equipment.star);
		spriteEquipFrame.color = Utils.getQualityColor(equipment.quality);

		SetEffectData(equipment.quality);

		// The lock icon needs both a locked item and ShowLockState set to true.
		spriteLocked.gameObject.SetActive(equipment.isLock && showLockState);
		// An item counts as equipped when equipedOn is neither null nor empty.
		spriteEquiped.gameObject.SetActive(!string.IsNullOrEmpty(equipment.equipedOn));
		// Without a level, the level background is hidden and the stars move from x 53 to x 23.
		if (noLevel)
        {
			levelBg.SetActive(false);
			stars.transform.localPosition = new Vector3(23, -133, 0);
		}
        else
        {
            levelBg.SetActive(true);
            labelLevel.text = equipment.level.ToString();
            stars.transform.localPosition = new Vector3(53, -133, 0);
		}

		// The notify badge is cleared on every SetData, so a host that wants it must set it again
		// afterwards.
		HasNotify = false;
	}

	public void Dispose()
	{
		Equipment = null;
	}

	public bool IsHighlighted
	{
		get { return toggle.value; }
		set { toggle.value = value; }
	}

	public bool IsSelected
	{
		get { return isSelected; }
		set 
		{
			isSelected = value;
			spriteSelected.gameObject.SetActive(isSelected);
		}
	}

	public bool IsNew
	{
		get { return isNew; }
		set 
		{
			isNew = value;
			spriteNew.gameObject.SetActive(isNew);
		}
	}
	
	public bool HasNotify
	{
		get { return hasNotify; }
		set 
		{
			hasNotify = value;
			spriteNotify.gameObject.SetActive(hasNotify);
		}
	}

    public bool ShowLockState
    {
        get { return showLockState; }
        set
        {
            showLockState = value;
            // Before any SetData only the flag is stored, and SetData applies it later.
            if (Equipment != null)
            {
                spriteLocked.gameObject.SetActive(Equipment.isLock && showLockState);
            }
        }
    }

    /// <summary>
    /// Works like the fragment cell: the effect is created the first time quality is purple or
    /// better, every vertex of each child mesh is re-tinted to the quality color, and the effect is
    /// hidden for lower qualities.
    /// </summary>
    private void SetEffectData(int quality)
    {
        if (quality >= (int)proto_structs.EquipmentQualityType.EQUIP_PURPLE)
        {
            if (!obj_quality_effect)
            {
                obj_quality_effect = GameObject.Instantiate(effect_template) as GameObject;
                Utils.AddChild(gameObject, obj_quality_effect);
				obj_quality_effect.transform.localScale = Vector3.one;
				obj_quality_effect.transform.localPosition = new Vector3(85, -86, 0);
            }
            Utils.SetActive(obj_quality_effect, true);

            MeshFilter[] meshList = obj_quality_effect.transform.GetComponentsInChildren<MeshFilter>();
            foreach (var item in meshList)
            {
                Mesh mesh = item.mesh;
                var colors = new List<Color>();
                for (int i = 0; i < mesh.vertexCount; i++)
                {
                    colors.Add(Utils.getQualityColor(quality));
                }
                mesh.colors = colors.ToArray();
            }
        }
        else if (obj_quality_effect)
        {
            Utils.SetActive(obj_quality_effect, false);
        }
    }
}
