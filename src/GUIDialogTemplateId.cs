/// <summary>
/// Numbers the dialog template kinds, from MainPage at 0 through Blur at 4.
/// </summary>
public enum GUIDialogTemplateId
{
    MainPage = 0,
    PopUp,
    FadeInAndOut,
    Empty,
    Blur
}
