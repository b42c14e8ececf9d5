/*
 * Carries three unsigned 64-bit values as a protobuf message. startAt is optional, while endAt and
 * duration are required and written on every serialize.
 */
namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JobParams")]
  public partial class JobParams : global::ProtoBuf.IExtensible
  {
    public JobParams() {}
    
    /// <summary>
    /// Starts at 0, and DefaultValue(0) makes protobuf-net skip the field while it is 0. A reader
    /// therefore cannot tell an explicit 0 from an absent field.
    /// </summary>
    private ulong _startAt = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong startAt
    {
      get { return _startAt; }
      set { _startAt = value; }
    }
    private ulong _endAt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong endAt
    {
      get { return _endAt; }
      set { _endAt = value; }
    }
    private ulong _duration;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong duration
    {
      get { return _duration; }
      set { _duration = value; }
    }

    /// <summary>
    /// Holds fields whose tags this class does not declare, so they survive a read-then-write round
    /// trip. The storage is created only when GetExtensionObject is called with createIfMissing
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
