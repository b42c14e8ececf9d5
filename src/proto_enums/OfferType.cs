using ProtoBuf;

namespace proto_enums
{
    /// <summary>
    /// The kinds of Offer.offerType, numbered as proto_structs.OfferType, which names the same
    /// values.
    /// </summary>
    [ProtoContract(Name = @"OfferType")]
    public enum OfferType
    {
        [ProtoEnum(Name = @"OFFER_NONE", Value = 0)]
        OFFER_NONE = 0,
        [ProtoEnum(Name = @"GENERAL_OFFER", Value = 1)]
        GENERAL_OFFER = 1,
        [ProtoEnum(Name = @"OFFER_LEAVE_EQUIPMENT", Value = 2)]
        OFFER_LEAVE_EQUIPMENT = 2,
    }
}
