/*
 * Combines a signed id at tag 1 with a CapitalBuildingType value in typ at tag 2, both optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"CapitalBuildingId")]
    public class CapitalBuildingId : IExtensible
    {
        private int _id = default(int);
        private CapitalBuildingType _typ;
        private IExtension extensionObject;

        /// <summary>
        /// Zero is the default and is omitted. Negative ids become ten-byte plain varints.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// When this field is absent on the wire, typ stays at the enum's zero value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"typ", DataFormat = DataFormat.Default)]
        public CapitalBuildingType typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
