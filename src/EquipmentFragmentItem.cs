/*
 * Displays one equipment fragment cell: an icon chosen by slot position, a frame tinted by
 * quality, the quantity, and a notify badge when there are enough pieces to compose. SetData also
 * builds the DropItemVO that the fragment view hands to the item info dialog when the cell is
 * clicked. Purple quality and above get a tinted effect object, which is created once per cell and
 * reused when the cell is recycled.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipmentFragmentItem : MonoBehaviour
{
	public PolygonSprite spriteFragIcon;
	public UISprite spriteFragFrame;
	public UISprite spriteNew;
	public UISprite spriteNotify;
	public UILabel labelCount;
	public GameObject effect_template;

	[HideInInspector] public proto_structs.EquipmentFragment Fragment;
	public DropItemVO dropItem;

	private UIToggle toggle;
	private GameObject obj_quality_effect;
	
	private bool isNew;
	private bool hasNotify;

	public void Init()
	{
		toggle = GetComponent<UIToggle>();
		// The icon sprite is clipped to the shared drop item polygon.
		spriteFragIcon.ClearAndAddPolygon(DropItem.polys);
	}

	public void SetData(proto_structs.EquipmentFragment fragment)
	{
		Fragment = fragment;
	    // Kept so the item info dialog can be opened for this fragment on click.
	    dropItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_EQUIPMENT_FRAGMENT, Fragment.name, Fragment.quantity, DropItemVO.DropStyle.NoCount, false, false);

		var proxy = App.ProxyMgr.EquipmentProxy;
		var quality = proxy.GetFragmentQuality(fragment.name);
        var position = (proto_structs.EquipmentPostion)proxy.GetFragmentPosition(fragment.name);
        spriteFragIcon.spriteName = EquipmentProxy.GetEquipmentFragmentIconName(position);
		spriteFragFrame.color = Utils.getQualityColor(quality);
	    labelCount.text = "×" + fragment.quantity;

		SetEffectData(quality);

		// The badge shows once the quantity reaches the compose count: 10 pieces against a count
		// of 10 shows it, 9 does not.
		HasNotify = Fragment.quantity >= proxy.GetFragmentComposeCount(Fragment.name);
	}

	public void Dispose()
	{
		Fragment = null;
	}

	public bool IsHighlighted
	{
		get { return toggle.value; }
		set { toggle.value = value; }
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

	/// <summary>
	/// Creates the effect the first time it is needed, and on every call re-tints each vertex of
	/// each child mesh to the quality color. Lower qualities only hide an existing effect, so a
	/// recycled cell drops it.
	/// </summary>
	private void SetEffectData(int quality)
    {
        if (quality >= (int)proto_structs.EquipmentQualityType.EQUIP_PURPLE)
        {
            if (!obj_quality_effect)
            {
                obj_quality_effect = GameObject.Instantiate(effect_template) as GameObject;
                // The effect is parented to the cell first, then its scale and offset are set.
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
