/*
 * Defines the protobuf-net contract RqSmeltEquipment: a required RqData value, a required targetId
 * string, a repeated list of materialIds strings and a required int luckyCount. Fields are written
 * by number, so on the wire the list in field 3 sits between targetId and luckyCount, whatever the
 * member order here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSmeltEquipment")]
    public partial class RqSmeltEquipment : ProtoBuf.IExtensible
    {
        public RqSmeltEquipment()
        {
        }
        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private string _targetId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string targetId
        {
            get { return _targetId; }
            set { _targetId = value;}
        }

        /// <summary>
        /// protobuf-net appends each decoded string to this getter-only list. An empty list writes
        /// no field-3 records at all, and the receiver reads that back as an empty list.
        /// </summary>
        private readonly List<string> _materialIds = new List<string>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"materialIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> materialIds
        {
            get { return _materialIds; }
        }

        private int _luckyCount;
        /// <summary>
        /// Written as a TwosComplement varint, so a negative count would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"luckyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int luckyCount
        {
            get { return _luckyCount; }
            set { _luckyCount = value;}
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
