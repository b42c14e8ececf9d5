/*
 * Defines the protobuf-net contract RqTranslate: a required RqData value and a repeated list of
 * TextWithLocale entries in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqTranslate")]
    public partial class RqTranslate : ProtoBuf.IExtensible
    {
        public RqTranslate()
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
        /// Callers add entries to this getter-only list, and protobuf-net appends decoded entries
        /// to it. Each entry goes on the wire as its own field-2 record in list order, and an empty
        /// list sends none.
        /// </summary>
        private readonly List<TextWithLocale> _list = new List<TextWithLocale>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TextWithLocale> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
