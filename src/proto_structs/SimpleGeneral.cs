/*
 * A small protobuf-net message with a general's name, level, evolveTimes and generalId.
 * RpPlayerDetailInfo.topGeneral uses it as its element type.
 */
namespace proto_structs {
          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SimpleGeneral")]
  public partial class SimpleGeneral : global::ProtoBuf.IExtensible
  {
    private string _name;
    private int _level;
    private int _evolveTimes;
    private string _generalId;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// level and evolveTimes are signed ints under ZigZag, so 5 is written as 10 and -5 as 9, each
    /// in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"evolveTimes", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int evolveTimes
    {
      get { return _evolveTimes; }
      set { _evolveTimes = value; }
    }
    /// <summary>
    /// generalId is field 4. All four members are required, so level and evolveTimes are written
    /// even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"generalId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string generalId
    {
      get { return _generalId; }
      set { _generalId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
