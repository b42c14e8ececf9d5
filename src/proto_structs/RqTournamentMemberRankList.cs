/*
 * Defines the protobuf-net contract RqTournamentMemberRankList with three required fields: an
 * RqData value, a tournamentId string and a playerId string. It has no isTotal flag, so playerId
 * sits in field 3 here, not in field 4 as in RqTournamentPlayerRankList.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"RqTournamentMemberRankList")]
	public partial class RqTournamentMemberRankList : ProtoBuf.IExtensible
	{
		public RqTournamentMemberRankList()
		{}
		
		private RqData _rqData;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RqData rqData
		{
			get { return _rqData; }
            set { _rqData = value;}
		}

		private string _tournamentId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tournamentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tournamentId
		{
			get { return _tournamentId; }
            set { _tournamentId = value;}
		}

		private string _playerId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerId
		{
			get { return _playerId; }
            set { _playerId = value;}
		}
		/// <summary>
		/// Fields read from the wire that this contract does not declare are stored here and
		/// written back when the object is serialized again.
		/// </summary>
		IExtension extensionObject;
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
