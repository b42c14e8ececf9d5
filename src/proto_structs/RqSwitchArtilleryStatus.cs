/*
 * Defines the protobuf-net contract RqSwitchArtilleryStatus. It has required RqData,
 * CapitalBuildingId, artilleryId and setOn fields, plus an optional pid string. pid is declared
 * second but numbered 5, so on the wire it comes after setOn.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSwitchArtilleryStatus")]
    public partial class RqSwitchArtilleryStatus : ProtoBuf.IExtensible
    {
        public RqSwitchArtilleryStatus()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// The empty-string start matches the DefaultValue below, so a message that lacks field 5
        /// decodes with pid as "" rather than null.
        /// </summary>
        private string _pid = string.Empty;
        /// <summary>
        /// The field is not required and has a DefaultValue of "", so protobuf-net leaves pid off
        /// the wire whenever it equals "".
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pid
        {
            get { return _pid; }
            set { _pid = value;}
        }

        private CapitalBuildingId _bid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CapitalBuildingId bid
        {
            get { return _bid; }
            set { _bid = value;}
        }

        private uint _artilleryId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"artilleryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint artilleryId
        {
            get { return _artilleryId; }
            set { _artilleryId = value;}
        }

        private bool _setOn;
        /// <summary>
        /// A required bool is written as a one-byte varint, 1 for true and 0 for false, and it is
        /// sent even when false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"setOn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool setOn
        {
            get { return _setOn; }
            set { _setOn = value;}
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
