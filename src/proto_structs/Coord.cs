/*
 * Holds a pair of unsigned values, x under tag 1 and y under tag 2, as a protobuf message, both
 * written as varints. Both are required, so protobuf-net writes them even when zero. Fields with
 * tags not declared here are kept in extensionObject and written back out.
 */
namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Coord")]
  public partial class Coord : global::ProtoBuf.IExtensible
  {
    public Coord() {}
    
    private uint _x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint x
    {
      get { return _x; }
      set { _x = value; }
    }
    private uint _y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint y
    {
      get { return _y; }
      set { _y = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
