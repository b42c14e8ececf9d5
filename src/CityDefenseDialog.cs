/// <summary>
/// The city's defence: what is left of it against its maximum and the time it needs to recover.
/// </summary>
public class CityDefenseDialog : PlainDialog
{
    public UILabel lblDefense;
    public UILabel lblRecoverTime;
    public UIProgressBar pgbDefense;
}
