/*
 * Defines the protobuf-net contract RqTournamentSummary with three required fields: an RqData
 * value, a tournamentId string and a TournamentCategory category.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqTournamentSummary")]
    public partial class RqTournamentSummary : ProtoBuf.IExtensible
    {
        public RqTournamentSummary()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private string _tournamentId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"tournamentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tournamentId
        {
            get { return _tournamentId; }
            set { _tournamentId = value; }
        }

        private TournamentCategory _category;
        /// <summary>
        /// TwosComplement writes category as a varint of its underlying integer value. Because the
        /// field is required, it is sent even when that value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public TournamentCategory category
        {
            get { return _category; }
            set { _category = value; }
        }
        /// <summary>
        /// Keeps fields from the wire that this contract does not declare, created on demand
        /// through GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
