/// <summary>
/// Fixes the integer sort orders of the UI layers, from the HUD at -50 up to screen loading at
/// 8000, plus a step and offsets per dialog.
/// </summary>
public static class GUIDepthDef {
    public const int DialogOrderStep = 100;
    public const int DialogTemplateOrderOffset = 95;
    public const int DialogMaskOrderOffset = 90;

    public const int HUDOrder = -50;       
    
    public const int ChromeOrder = 0;    
    public const int DialogStartOrder = 1000;        
    public const int ChromeMenuOrder = 1500;
    public const int TopDialogOrder = 5500;
    public const int ToasterOrder = 6000;
    public const int UpperOfToasterOrder = 6100;
    /// <summary>
    /// This shares 6100 with UpperOfToasterOrder, so the value alone does not order the two.
    /// </summary>
    public const int HorseRaceLampOrder = 6100;
    public const int ScreenLoadingOrder = 8000;
    public const int SceneSwitcherOrder = 5000;
}
