/*
 * Protobuf-net request message pairing the always-written field 1 with a MassMarchType value at
 * field 2, and keeping any unrecognized wire fields in an extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGetMassMarchList")]
    public class RqGetMassMarchList : IExtensible
    {
        private RqData _rqData;
        private MassMarchType _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Tag 2 is this member's identity on the wire; the Name string only labels it, so
        /// renumbering breaks decoding on the other side.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public MassMarchType type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
