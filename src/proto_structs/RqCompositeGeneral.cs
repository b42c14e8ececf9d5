/*
 * Protobuf-net request holding the RqData header, a type string and an integer uniFragQty. The
 * three properties map to fields 1 to 3 and only store what the caller sets, and the serializer
 * writes them in field-number order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCompositeGeneral")]
    public class RqCompositeGeneral : IExtensible
    {
        private RqData _rqData;
        private string _type;
        private int _uniFragQty = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// type is optional: when it is null, field 2 is left out entirely, and an empty string is
        /// still written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// uniFragQty is a varint whose DefaultValue is 0, so 0 is not sent and a reader sees a
        /// missing field as 0. A value of 10 costs one byte after the tag, and a negative value
        /// costs ten.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"uniFragQty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int uniFragQty
        {
            get { return _uniFragQty; }
            set { _uniFragQty = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
