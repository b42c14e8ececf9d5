/*
 * Defines the protobuf-net contract RqTournamentPlayerRankList with four required fields: an
 * RqData value, a tournamentId string, an isTotal flag and a playerId string. Every field is
 * written on each serialization, in field-number order.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqTournamentPlayerRankList")]
    public partial class RqTournamentPlayerRankList : ProtoBuf.IExtensible
    {
        public RqTournamentPlayerRankList()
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
            set { _tournamentId = value;}
        }

        private bool _isTotal;
        /// <summary>
        /// This bool is required, so an isTotal of false still goes out as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"isTotal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isTotal
        {
            get { return _isTotal; }
            set { _isTotal = value;}
        }

        private string _playerId;
        /// <summary>
        /// playerId uses number 4 here, while RqTournamentMemberRankList puts its playerId at 3, so
        /// the two contracts are not interchangeable on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value;}
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
