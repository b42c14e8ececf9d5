/*
 * Protobuf enum of a skin's state, sent as 0 or 1 on the wire.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"SkinType")]
    public enum SkinType
    {
        [ProtoEnum(Name = @"IS_USING", Value = 0)]
        IS_USING = 0,
        [ProtoEnum(Name = @"TEMPORARY", Value = 1)]
        TEMPORARY = 1,
    }
}
