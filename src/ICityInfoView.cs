/*
 * Declares a city info view's menu template and object, its coroutine loader and its hook for
 * after opening.
 */
using System.Collections;
using UnityEngine;

public interface ICityInfoView
{
    Object GetMenuItemTemplate();
    GameObject GetMenuGo();
    IEnumerator LoadSubBuildingInfoViewCor();
    void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount);
}
