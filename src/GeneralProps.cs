/*
 * Builds and updates a vertical list of GeneralPropItem rows from a property dictionary and an
 * optional next-level dictionary. SetData copies both inputs, then either destroys and recreates
 * every row or rewrites only the values in the existing rows. It also fills, once, the map from
 * property names to tooltip text keys. Pressing a row fades in a tooltip panel beside it, and
 * releasing the row fades the panel out.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralProps : MonoBehaviour
{
	public GeneralPropItem itemTemplate;
	public GeneralPropItem itemTemplate_dependency;
	public GameObject content;
	
	public UILabel currentLevelTitle;
	public UILabel nextLevelTitle;
	public UILabel propNameTitle;
	
	public UIPanel propTipPnl;
	public UILabel propTipLb;
	public UISprite propTipBg;
	public Transform tipTran;
	
	/// <summary>
	/// Layout in local units: the first row sits yBeginOffset below the content origin, and each
	/// following row sits itemHeight + yInterval further down.
	/// </summary>
	public int yBeginOffset = 15;
	public int yInterval = 10;
	public int itemHeight = 65;
	
	
	private Dictionary<string, GeneralPropItem> propItemDict = new Dictionary<string, GeneralPropItem>();
	private Dictionary<string, int> _finalInfo = new Dictionary<string, int>();
	private Dictionary<string, int> _nextInfo = new Dictionary<string, int>();
	private List<string> showUpLine = new List<string>();
	private Dictionary<string, string> propTipKeyDic = new Dictionary<string, string>(); //属性字段对应的文本key

	private void Start ()
	{
		currentLevelTitle.text = DI18n.T("dialog.general.stats.currentlevel");
		nextLevelTitle.text = DI18n.T("dialog.general.stats.nextlevel");
		propNameTitle.text = DI18n.T("Stats");
	}

	void OnDestroy()
	{
		_finalInfo.Clear();
		_finalInfo = null;
		propItemDict.Clear();
		propItemDict = null;
	}
	public void SetFullData(string generalName)
	{
		int maxLevel = App.ProxyMgr.GeneralProxy.MaxGeneralLevel;
		GeneralProxy generalProxy = App.ProxyMgr.GeneralProxy;
		if(generalProxy.GeneralFinalInfos.ContainsKey(generalName)) {
			GeneralProxy.GeneralFinalInfo generalInfo = generalProxy.GeneralFinalInfos[generalName];

			// The next-level data is null, so every row's next column shows --. Nothing changes if
			// generalName has no entry.
			Dictionary<string,int> dict = generalInfo.CreateCompatibleInfoDict(null, maxLevel, 50, 10);

			SetData(dict, null);
		}
	}
	public void SetData(Dictionary<string, int> finalInfo, Dictionary<string, int> nextLevelInfo, bool recreateAll = true, List<string> showUpLineProp = null)
	{
		// The inputs are copied, so later changes to the caller's dictionaries do not affect the
		// rows.
		_finalInfo.Clear ();
		foreach (var pair in finalInfo)
		{
			_finalInfo.Add (pair.Key, pair.Value);
		}
		
		_nextInfo.Clear ();
		if (nextLevelInfo != null)
		{
			foreach (var pair in nextLevelInfo)
			{
				_nextInfo.Add (pair.Key, pair.Value);
			}
		}
		
		showUpLine.Clear();
		if (showUpLineProp != null)
		{
			showUpLine.AddRange(showUpLineProp);
		}
		// Passing false requires the existing rows to match finalInfo's keys exactly, as
		// RefreshPropItems asserts.
		if (recreateAll)
		{
			RecreateUI ();
		}
		else
		{
			RefreshPropItems();
		}
		
		InitPropTip();
	}



	private void InitPropTip()
	{
		if (propTipKeyDic == null) { propTipKeyDic = new Dictionary<string, string>(); }
		// Filled only once. A property with no entry leaves the tooltip showing whatever text was
		// last set.
		if (propTipKeyDic.Count <= 0)
		{
			propTipKeyDic.Add("attack", "hints.general.attack");
			propTipKeyDic.Add("defense", "hints.general.defense");
			propTipKeyDic.Add("life", "hints.general.hp");
			propTipKeyDic.Add("leadership", "hints.general.leadership");
			propTipKeyDic.Add("growrate", "hints.general.growrate");
		}
	}

	private void RecreateUI()
	{
		propItemDict.Clear();
		Utils.DestroyAllChildren (content);
		int yOffset = yBeginOffset;
		int lastItemIndex = 0;
		// When showUpLine holds only growrate, that row goes first with the normal template, and
		// the other rows start at y 85 with the dependency template, except leadership. In that
		// case finalInfo must contain growrate. Otherwise growrate, if present, goes first, and
		// all rows use the normal template at 15, 90, 165 and so on with the default spacing.
		bool onlyShowGrowRate = showUpLine.Count == 1 && showUpLine[0] == "growrate";
		bool hasGrowRate = !onlyShowGrowRate && _finalInfo.ContainsKey("growrate");
		if (onlyShowGrowRate)
		{
			++lastItemIndex;
			AddPropItem("growrate", _finalInfo["growrate"], GetNextInfo("growrate"), yOffset,false);
			yOffset = 85;
        }
		if (hasGrowRate)
		{
			++lastItemIndex;
			AddPropItem("growrate", _finalInfo["growrate"], GetNextInfo("growrate"), yOffset, onlyShowGrowRate);
			yOffset += itemHeight + yInterval;
		}
		foreach (var pair in _finalInfo)
		{
			if (onlyShowGrowRate && pair.Key == "growrate") { continue; }
			if (hasGrowRate && pair.Key.Equals("growrate")) {continue;}
			++lastItemIndex;
			bool useDependency = onlyShowGrowRate;
            if (pair.Key == "leadership") {
                useDependency = false;
            }
            AddPropItem(pair.Key, pair.Value, GetNextInfo(pair.Key), yOffset, useDependency);
			yOffset += itemHeight + yInterval;
		}
	}
	
	private void RefreshPropItems()
	{
		// Only values change here; the rows keep the order and positions that RecreateUI gave
		// them.
		Utils.Assert (propItemDict.Count == _finalInfo.Count, string.Empty);
		foreach (var pair in _finalInfo)
		{
			Utils.Assert (propItemDict.ContainsKey(pair.Key), string.Empty);
			propItemDict[pair.Key].lblPropValue.text = pair.Value.ToString();
			propItemDict[pair.Key].SetData(pair.Value, GetNextInfo(pair.Key));
		}
	}
	
	private void AddPropItem(string propName, int propVal, int nextPropVal, int yOffset, bool isDependency)
	{
		GeneralPropItem itemPrefab = isDependency ? itemTemplate_dependency : itemTemplate;
		GeneralPropItem propItem = GameObject.Instantiate(itemPrefab);
		propItem.pressHandler = OnPressTip;
		propItem.SetData(propName, propVal, nextPropVal, showUpLine.Contains(propName));

		Utils.AddChildAndKeepLocal (content, propItem.gameObject);
		Vector3 v = itemPrefab.transform.localPosition;
		// Keeps the template's x and z, and turns the positive offset into a downward y.
		propItem.transform.localPosition = new Vector3(v.x, -yOffset, v.z);
		propItem.gameObject.SetActive(true);
		// The keys come from a dictionary and RecreateUI clears this map first, so no duplicate
		// key reaches Add within one rebuild.
		propItemDict.Add(propName, propItem);
	}
	
	private int GetNextInfo(string key)
	{
		if (_nextInfo.ContainsKey(key))
		{
			return _nextInfo[key];
		}
		// -1 is the marker that GeneralPropItem shows as --.
		return -1;
	}

	private void OnPressTip(Transform itemTran, string propName, bool isPressed)
	{
        if (itemTran == null || string.IsNullOrEmpty(propName)) { return; }

		if (isPressed)
		{
            // Killing any running tween first stops a fade-out from an earlier release from
            // fighting the new fade-in.
            Go.killAllTweensWithTarget(propTipPnl);

            if (propTipKeyDic.ContainsKey(propName))
            {
                string tipText = DI18n.T(propTipKeyDic[propName]);
                SetTipText(tipText);
            }

            // The tip is placed 365 units left of and 102 units above the row's local position; a
            // row at (0, -90) puts it at (-365, 12).
            float yc = 102f;
            float xc = 365f;
            float yOffset = itemTran.localPosition.y + yc;
			float xOffset = itemTran.localPosition.x - xc;
			tipTran.localPosition = new Vector3(xOffset, yOffset, 0);

            Go.to(propTipPnl, 0.4f, new GoTweenConfig().floatProp("alpha", 1f));
        }
        else
        {
            Go.killAllTweensWithTarget(propTipPnl);

            Go.to(propTipPnl, 0.4f, new GoTweenConfig().floatProp("alpha", 0f));
        }
    }

    private void SetTipText(string text)
    {
        if (propTipLb != null)
        {
            propTipLb.text = text;

            if (propTipBg != null)
            {
                // The background grows with the label and keeps 40 units of extra height.
                propTipBg.height = propTipLb.height + 40;
            }
        }
    }
}
