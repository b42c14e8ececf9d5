/*
 * Describes a summoned boss stronghold as a protobuf-net message under tags 1 to 6. It carries the
 * alliance flag and tag strings, a uint bossId, an int monsterId and uint x and y coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"MapBossSummonStrongHold")]
    public class MapBossSummonStrongHold : IExtensible
    {
        private string _allianceFlag;
        private string _allianceTag;
        /// <summary>
        /// bossId is uint while monsterId is int, so the two ids accept different ranges: bossId
        /// runs from 0 to 4294967295, and monsterId can go negative.
        /// </summary>
        private uint _bossId = default(uint);
        private int _monsterId = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"allianceFlag", DataFormat = DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"allianceTag", DataFormat = DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"bossId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"monsterId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }

        /// <summary>
        /// x and y are declared as auto-properties with no named field and no DefaultValue
        /// attribute, unlike the other numeric members. Being uint, they cannot hold negative
        /// coordinates.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        public uint x { get; set; }

        [ProtoMember(6, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        public uint y { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
