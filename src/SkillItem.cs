/*
 * Fills one skill row: icon, localized name, level and a description with colored values. It then
 * resizes the anchored item to fit the description and exposes the result through GetHeight.
 */
using System;
using UnityEngine;

public class SkillItem : MonoBehaviour
{
    public UISprite skillIcon;
    public Color colorLocked;
    public UILabel skillName;
    public UILabel skillDesc;
    public UILabel skillLevel;
    public Color colorValueUnlocked;
    public Color colorDescUnlocked;
    public UIAtlas grayAtlas;
    public GUIAnchor itemAnchor;

    public float minHeight = 135f;
    public float bottomGap = 10f;
    float currHeight = 135f;
    public void SetData(SkillFinalInfo skill, bool isUnlock)
    {
        skillIcon.spriteName = skill.skillIcon;

        skillName.text = DI18n.T("general_skill." + skill.skillName + ".name");
        skillLevel.text = "Lv " + skill.level;

        skillIcon.isGreyColor = !isUnlock;
        // Locked skills get the locked color on name and level, and the level label is hidden.
        if (!isUnlock)
        {
            skillName.color = colorLocked;
            skillLevel.color = colorLocked;
            skillLevel.gameObject.SetActive(false);
        }

        //填充argument
        if (skill.effectInfoList != null)
        {
            int count = skill.effectInfoList.Count;
            var tuples = new Tupple<string, string, Color>[count];
            for (int i = 0; i < count; ++i)
            {
                // Values with valueType 0 are multiplied by 100 before fixed-point formatting, so
                // 0.15 is shown as 15. Other types are shown unchanged. Placeholders are named
                // skill_value, skill_value2, skill_value3 and so on.
                float flag = (skill.effectInfoList[i].valueType == 0 ? 100 : (float)1);
                tuples[i] = new Tupple<string, string, Color>("skill_value" + (i == 0 ? String.Empty : (i + 1).ToString()), string.Format("{0:F}", skill.effectInfoList[i].value*flag), isUnlock ? colorValueUnlocked : colorLocked);
            }
            skillDesc.text = Utils.DI18N_NGUIStringWithColors("general_skill." + skill.skillName.ToLower() + ".desc", isUnlock ? colorDescUnlocked : colorLocked, tuples);
        }
        else if (skill.buffInfoList != null)
        {
            int count = skill.buffInfoList.Count;
            var tuples = new Tupple<string, string, Color>[count];
            for (int i = 0; i < count; ++i)
            {
                // Buff values are always multiplied by 100 and use buff_value, buff_value2 and so
                // on.
                tuples[i] = new Tupple<string, string, Color>("buff_value" + (i == 0 ? String.Empty : (i + 1).ToString()), string.Format("{0:F}", skill.buffInfoList[i].buffValue * 100), isUnlock ? colorValueUnlocked : colorLocked);
            }
            skillDesc.text = Utils.DI18N_NGUIStringWithColors("general_skill." + skill.skillName.ToLower() + ".desc", isUnlock ? colorDescUnlocked : colorLocked, tuples);
        }

        //调整高度
        var pos = skillDesc.transform.localPosition;
        // Height runs from the item top to the description bottom plus bottomGap, with a floor of
        // minHeight. For example, y = -40, height 100 and gap 10 give 150, which exceeds 135, so
        // 150 is used.
        var newHeight = Mathf.Abs(pos.y - skillDesc.height - bottomGap);
        if (newHeight <= minHeight)
        {
            currHeight = minHeight;
        }
        else if (newHeight > minHeight)
        {
            currHeight = newHeight;
        }

        // The anchor is relaid out only when the height actually changes.
        if (itemAnchor.Height != currHeight)
        {
            itemAnchor.Height = currHeight;
            itemAnchor.SetDirty();
            itemAnchor.ForceUpdateLayouts(false);
            itemAnchor.UpdateToAnchor();
        }
    }

    public float GetHeight()
    {
        return currHeight;
    }
}
