/*
 * Defines the protobuf-net contract RqTournamentAllianceRankList with four required fields: an
 * RqData value, a tournamentId string, an isTotal flag and an allianceId string. Its field numbers
 * and types match RqTournamentPlayerRankList, whose field 4 is playerId. The encoded bytes alone
 * therefore do not tell the two messages apart.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqTournamentAllianceRankList")]
    public partial class RqTournamentAllianceRankList : ProtoBuf.IExtensible
    {
        public RqTournamentAllianceRankList()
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

        private bool _isTotal;
        /// <summary>
        /// Because the field is required, false is written as a 0 varint instead of being dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"isTotal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isTotal
        {
            get { return _isTotal; }
            set { _isTotal = value; }
        }

        private string _allianceId;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
