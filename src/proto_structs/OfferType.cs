using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"OfferType")]
    public enum OfferType
    {
        [ProtoEnum(Name = @"GENERAL_OFFER", Value = 0)]
        GENERAL_OFFER = 0,
        [ProtoEnum(Name = @"OFFER_LEAVE_EQUIPMENT", Value = 1)]
        OFFER_LEAVE_EQUIPMENT = 1,
    }
}
