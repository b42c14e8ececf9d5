/// <summary>
/// The alliance guide: what an alliance gives its members.
/// </summary>
public class AllianceGuideView : PlainDialog
{
}
