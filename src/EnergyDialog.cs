/// <summary>
/// Buying energy: the energy the player has now.
/// </summary>
public class EnergyDialog : PlainDialog
{
    public UILabel lblEnergy;
}
