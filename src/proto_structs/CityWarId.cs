/*
 * Pairs two signed ints, bId and sId, as optional fields under tags 1 and 2. Both default to zero
 * and are omitted when zero, so an instance with both at zero has an empty encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"CityWarId")]
    public class CityWarId : IExtensible
    {
        private int _bId = default(int);
        private int _sId = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"bId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bId
        {
            get { return _bId; }
            set { _bId = value; }
        }

        /// <summary>
        /// There is no zigzag encoding, so -1 here is written as key 0x10 plus ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"sId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sId
        {
            get { return _sId; }
            set { _sId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
