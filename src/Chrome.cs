/*
 * Maps each ChromeType to its view class, mediator class and prefab name in a static table, and
 * gives chrome views a sorting order and an overridable opening animation. The static getters read
 * that table, so callers turn a ChromeType into the types and prefab they need. Open simply runs
 * OpeningAnimation, which does nothing unless a subclass overrides it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class Chrome : GUIView {
    public static Dictionary<ChromeType, ChromeInfo> chromeTypeMap;

    /// <summary>
    /// Built once, before Chrome is first used. Each getter below indexes this table directly, so a
    /// ChromeType with no entry throws KeyNotFoundException.
    /// </summary>
    static Chrome() {
        chromeTypeMap = new Dictionary<ChromeType, ChromeInfo>() {
            {ChromeType.MainChrome, new ChromeInfo(typeof(MainChrome), typeof(MainChromeMediator), "MainChrome")},
            {ChromeType.MapChrome, new ChromeInfo(typeof(MapChromeT), typeof(MapChromeMediator), "MapChrome")}
        };
    }

    public enum ChromeType {
        MainChrome = 0,
        MapChrome = 1
    }

    public class ChromeInfo {
        public Type classType;
        public Type mediatorType;
        public string prefabName;

        public ChromeInfo(Type classType, Type mediatorType, string prefabName) {
            this.classType = classType;
            this.mediatorType = mediatorType;
            this.prefabName = prefabName;
        }
    }

    public ChromeType type;

    public static Type GetClassType(ChromeType chromeType) {
        return chromeTypeMap[chromeType].classType;
    }

    public static string GetPrefabName(ChromeType chromeType) {
        return chromeTypeMap[chromeType].prefabName;
    }
    
    public static Type GetMediatorType(ChromeType chromeType) {
        return chromeTypeMap[chromeType].mediatorType;
    }

	protected int _sortingOrder = 0;
	public int SortingOrder {
		get {
			return _sortingOrder;
		}
		// Stores the value and, when a UIPanel sits on the same GameObject, copies it there;
		// without one the value is only kept.
		set {
			_sortingOrder = value;
			UIPanel panel = gameObject.GetComponent<UIPanel>();
			if (panel != null) {
				panel.sortingOrder = _sortingOrder;
			}
		}
	}

    public IEnumerator Open() {
        yield return OpeningAnimation();
    }

    public virtual IEnumerator OpeningAnimation() {
        yield break;
    }

    public virtual IEnumerator ClosingAnimation() {
        yield break;
    }

    public virtual void InitChrome() {}
    
    protected List<ChromeIconsMenu> _TopLeftMenus = new List<ChromeIconsMenu>();
}
