/// <summary>
/// App's holder for the game's input state. The views read the pointer through their own
/// InputWrapper, so nothing is kept here yet.
/// </summary>
public class InputMgr
{
}
