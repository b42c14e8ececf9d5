/*
 * One unit in a building's units list, holding a name, a mass flag, a power and a position. All
 * four fields are required and always written.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityWarUnit")]
  public class CityWarUnit : global::ProtoBuf.IExtensible
  {
    public CityWarUnit() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// A bool is written as a varint of 0 or 1.
    /// </summary>
    private bool _isMass;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isMass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isMass
    {
      get { return _isMass; }
      set { _isMass = value; }
    }
    /// <summary>
    /// This is a signed 64-bit value encoded with TwosComplement, not ZigZag. A power of 1000 takes
    /// two bytes, but any negative value, such as -1, takes the full ten bytes.
    /// </summary>
    private long _power;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long power
    {
      get { return _power; }
      set { _power = value; }
    }
    private uint _position;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint position
    {
      get { return _position; }
      set { _position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
