namespace GarroNo
{
    /// <summary>
    /// The type of a value posted to Lua next to it, numbered as Lua numbers its value types.
    /// </summary>
    public enum LuaDataType
    {
        BOOLEAN = 1,
    }
}
