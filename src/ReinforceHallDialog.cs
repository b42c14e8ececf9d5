/// <summary>
/// The reinforcement hall: how many allied teams reinforce the city, against the most it takes.
/// </summary>
public class ReinforceHallDialog : PlainDialog
{
    public UILabel lblCount;
}
