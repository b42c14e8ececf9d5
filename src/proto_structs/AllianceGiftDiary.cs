/*
 * A protobuf-net message that AllianceDiary carries as allianceGiftDiary, holding a count num and
 * a name under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceGiftDiary")]
    public class AllianceGiftDiary : IExtensible
    {
        private uint _num = default(uint);
        private string _name;
        private IExtension extensionObject;

        /// <summary>
        /// With DefaultValue 0, a num of 0 is not written, and when absent it reads back as the
        /// initial 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint num
        {
            get { return _num; }
            set { _num = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
