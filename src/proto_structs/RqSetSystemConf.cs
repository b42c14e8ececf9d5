/*
 * Defines the protobuf-net contract RqSetSystemConf: a required RqData value, a required typ
 * string, and a repeated list of SystemConf entries in field 3. The list carries no IsRequired
 * flag, so an empty list puts nothing on the wire. Otherwise each entry is written as its own
 * field-3 record.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSetSystemConf")]
    public partial class RqSetSystemConf : ProtoBuf.IExtensible
    {
        public RqSetSystemConf()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private string _typ;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        /// <summary>
        /// The list is readonly with only a getter, so callers add entries rather than replace the
        /// list, and protobuf-net appends decoded entries to it.
        /// </summary>
        private readonly List<SystemConf> _confs = new List<SystemConf>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"confs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SystemConf> confs
        {
            get { return _confs; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
