/// <summary>
/// Mediator that initializes the sign-up dialog each time it opens.
/// </summary>
public class SignCampLeaderMediator : Mediator<SignCampLeaderDialog> {
	public override void OnRegister () {
		base.OnRegister ();
	}

	public override void OnOpen ( object param ) {
		base.OnOpen ( param );
		View.Init();
	}
}
