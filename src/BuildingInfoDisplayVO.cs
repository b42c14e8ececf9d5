using System.Collections.Generic;

/// <summary>
/// What a building's info menu shows: the building (name, slot, level), the extra buttons its
/// display config lists (one BuildingInfoConfig a button), and the centre button. param carries
/// a value for the view opened with it (the troop level for the training view).
/// </summary>
public class BuildingInfoDisplayVO
{
    public string name;
    public uint slot;
    public uint lv;
    public int param;
    public List<BuildingInfoConfig> customHdlList = new List<BuildingInfoConfig>();
    public string centerBtnName;
    public string centerBtnHandler;
    /// <summary>
    /// A tap on the building opens its info menu; otherwise it opens customMenuDID directly.
    /// </summary>
    public bool isOpenCityInfoMenu = true;
    public GUIDialogId customMenuDID;
}

/// <summary>
/// One row of the buildingInfo config: a button, titled by its locale key, on the info menu of the
/// building it names, which opens an event menu, a dialog, or calls a mediator method ("X.Method").
/// </summary>
public class BuildingInfoConfig
{
    public string name;
    public string title;
    public GUIViewId customMenuUIID;
    public GUIDialogId customMenuDID;
    public string handler;
}
