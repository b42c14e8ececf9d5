/*
 * Protobuf-net message returning an optional RpData and a repeated list of unsigned unit
 * quantities at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPveBossTeam")]
    public class RpPveBossTeam : IExtensible
    {
        private RpData _rpData;
        private readonly List<uint> _unitQty = new List<uint>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Not packed: each quantity is written as its own tag-2 varint, zeros included, so [3, 0,
        /// 5] writes three entries and reads back as three elements appended to the list.
        /// </summary>
        [ProtoMember(2, Name = @"unitQty", DataFormat = DataFormat.TwosComplement)]
        public List<uint> unitQty
        {
            get { return _unitQty; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
