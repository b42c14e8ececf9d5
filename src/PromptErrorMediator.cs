/// <summary>
/// Casts the open parameter to string with as and shows it.
/// </summary>
public class PromptErrorMediator : Mediator<PromptErrorDialog> {
	public override void OnOpen(object param)
	{
        string error = param as string;
        View.SetData(error);
	}
}
