namespace proto_structs
{
    /// <summary>
    /// The sign-in platform an RqSDkRegister names. Sent as the varint of its number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SDKPlatform")]
    public enum SDKPlatform
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SDK_NONE", Value=0)]
      SDK_NONE = 0,
    }
}
