/// <summary>
/// The glory (nobility) data lives in the Lua glory scripts: GetGloryDat asks their GetGloryDat
/// function for one value by key ("MyRank", "NeedNotify", "RankName", "RankIconS", ...), with the
/// key's arguments after it.
/// </summary>
public partial class PlayerProxy
{
    public object GetGloryDat(string key, params object[] args)
    {
        object[] callArgs = new object[args.Length + 1];
        callArgs[0] = key;
        args.CopyTo(callArgs, 1);
        SLua.LuaFunction func = LuaGameManager.instance().GetState().getFunction("GetGloryDat");
        return func.call(callArgs);
    }
}
