/*
 * Protobuf enum with a single wire value, 0, for no platform.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"SDKPlatform")]
    public enum SDKPlatform
    {
        [ProtoEnum(Name = @"SDK_PLATFORM_NONE", Value = 0)]
        SDK_PLATFORM_NONE = 0,
    }
}
