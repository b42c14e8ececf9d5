/*
 * Protobuf-net request carrying the RqData header in field 1 and a rewardId string in field 2. It
 * has the same shape as the other reward-claim requests, so the serializer handles all of them
 * alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqClaimDailyKingdomQuestReward")]
    public class RqClaimDailyKingdomQuestReward : IExtensible
    {
        private RqData _rqData;
        private string _rewardId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"rewardId", DataFormat = DataFormat.Default)]
        public string rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }

        /// <summary>
        /// Gives protobuf-net a place for fields it reads but this class does not declare, so they
        /// survive a read followed by a rewrite. The store is only made when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
