/*
 * Renders one row of an equipment detail panel in one of three modes: a base attribute with an
 * optional gain, an unlocked special buff, or a hint about the next buff to unlock. Each setter
 * first switches the same set of child objects on or off, so whichever setter ran last decides how
 * the row looks. Text comes from localization keys with color markup tags put in front.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class EquipmentDetailAttrItem : MonoBehaviour
{
	public UILabel attrDesc;
	public UILabel attrValue;
	public UILabel specialBuff;
	public GameObject unlockBg;
	public GameObject upArrow;
	public Animator buffUnlockEffect;
	
	public void SetBaseData(EquipmentPropertyType type, int currValue, int aimValue, bool showUpArrow = false)
	{
		Utils.SetActive(attrDesc.gameObject, true);
		Utils.SetActive(attrValue.gameObject, true);
        Utils.SetActive(specialBuff.gameObject, false);
        Utils.SetActive(unlockBg, false);
        Utils.SetActive(upArrow, showUpArrow);

        // The key is the enum member's name in lower case, so a member named Attack reads
        // common.attack.
        attrDesc.text = DI18n.T("common." + type.ToString().ToLower());
	    // A positive aimValue shows the gain rather than the target: current 120 and aim 150 show
	    // as 120 followed by a colored + 30. Zero or a negative aim shows only the current value.
	    if (aimValue > 0) 
        {
            attrValue.text = currValue + " [00FF00]+ " + (aimValue - currValue);
	    }
        else
        {
            attrValue.text = currValue.ToString();
        }
	}

    /// <summary>
    /// 设置已解锁的特殊属性
    /// </summary>
    /// <param name="buff"></param>
    /// <param name="newGet">是否是刚刚获得</param>
    public void SetSpecialBuff(EquipmentCacheData.EquipmentSpecialBuffCache buff, bool newGet = false)
    {
        Utils.SetActive(attrDesc.gameObject, false);
        Utils.SetActive(attrValue.gameObject, false);
        Utils.SetActive(specialBuff.gameObject, true);
        Utils.SetActive(unlockBg, false);
        Utils.SetActive(upArrow, false);
        // Turned off here so that a row reused after SetUnlockNextSpecialBuffTip stops playing the
        // unlock effect.
        buffUnlockEffect.enabled = false;

	    var param = new Dictionary<string, object>();
        // valueType 0 shows the value as a percent with one decimal, so 0.125 gives 12.5%. Any
        // other type cuts the value down to an integer, so 37.8 shows 37.
        param.Add("number", "[00ff00]" + (buff.valueType == 0 ? buff.value.ToString("P1") : ((int)buff.value).ToString()));
        
        if (newGet)
        {
            // The only difference between a just-gained buff and an older one is the leading color
            // tag.
            specialBuff.text = "[00ff00]" + DI18n.T("equipment." + buff.desc + ".desc", param);
        }
        else
        {
            specialBuff.text = "[F0C067]" + DI18n.T("equipment." + buff.desc + ".desc", param);
        }

        specialBuff.color = Color.white;
	}

    /// <summary>
    /// 设置下个解锁的特殊属性
    /// </summary>
    /// <param name="star">解锁所需星级</param>
    /// <param name="willUnlock">解锁没有</param>
    public void SetUnlockNextSpecialBuffTip(int star, bool willUnlock)
    {
        Utils.SetActive(attrDesc.gameObject, false);
        Utils.SetActive(attrValue.gameObject, false);
        Utils.SetActive(specialBuff.gameObject, true);
        Utils.SetActive(unlockBg, true);
        Utils.SetActive(upArrow, false);

	    var param = new Dictionary<string, object>();
	    param.Add("star", star);
        specialBuff.text = "[C4B596]" + DI18n.T("dialog.equipment.next_property", param);
        specialBuff.color = Color.white;

        // The unlock effect plays only when willUnlock is true.
        buffUnlockEffect.enabled = willUnlock;
    }
    
	public float GetItemHeight()
	{
	    // Returns the special-buff label's height in every mode, including base-attribute rows
	    // where that label is hidden.
	    return specialBuff.height;
	}
}
