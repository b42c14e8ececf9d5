/// <summary>
/// The city was destroyed: rebuilding it, with the area it stood in and the area it comes back in.
/// </summary>
public class ReBuildCityDialog : PlainDialog
{
    public UILabel lblAreaBefore;
    public UILabel lblAreaAfter;
}
