/*
 * Holds one entry of GameLevelNumRkAc as a protobuf-net message. It carries an alliance tag, an
 * icon string and a name as strings, plus unsigned num and rank counters. Each string is skipped
 * on write when null, and each counter is skipped when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"GameLevelNumRkAc")]
    public class GameLevelNumRkAc : IExtensible
    {
        private string _allianceTag;
        private string _icon;
        private string _name;
        /// <summary>
        /// num and rank are uint. A value assigned from a negative int by an unchecked cast wraps,
        /// so -1 becomes 4294967295 and is sent as a five-byte varint.
        /// </summary>
        private uint _num = default(uint);
        private uint _rank = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"allianceTag", DataFormat = DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }

        /// <summary>
        /// The icon is carried as a plain string. The code shows no format or lookup for it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// rank 0 equals the default and is not written, so a receiver sees an entry with rank 0 as
        /// having no rank field.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Returns the unknown-field store, creating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
