/*
 * One toggle row in the alliance settings, reporting the user's changes through hdlValueChange.
 */
using System;
using UnityEngine;

public class AllianceSettingItem : MonoBehaviour
{
    public UILabel lblContent;
    public UIToggle togSelect;
    public Action<bool> hdlValueChange;

    private bool mSetValue = false;

    public void setValue(string contentKey)
    {
        lblContent.text = DI18n.T(contentKey);
    }

    public void setClickAble(bool clickAble)
    {
        togSelect.GetComponent<BoxCollider>().enabled = clickAble;
    }

    public void setSelect(bool select)
    {
        mSetValue = select;
        togSelect.value = select;
    }

    public void onValueChange()
    {
        // Only differences from the last setSelect value are reported. After setSelect(true),
        // unchecking calls the handler with false; checking again matches mSetValue and is
        // ignored.
        if (mSetValue == togSelect.value)
        {
            return;
        }
        if (hdlValueChange != null)
        {
            hdlValueChange(togSelect.value);
        }
    }
}
