/*
 * Request message that pairs rqData with a DailyKingdomQuestRefreshType value; both fields are
 * required.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqRefreshDailyKingdomQuest")]
    public class RqRefreshDailyKingdomQuest : IExtensible
    {
        private RqData _rqData;
        private DailyKingdomQuestRefreshType _type;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// The type enum is written under key 0x10 as a varint, and because it is required it
        /// appears even at its zero value.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public DailyKingdomQuestRefreshType type
        {
            get { return _type; }
            set { _type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
