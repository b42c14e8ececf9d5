/*
 * Reports a map boss as a protobuf-net message: its bossId and uint level, allPower and
 * currentPower ints, and int x and y coordinates. Every member is an optional scalar with a
 * DefaultValue of 0, so a boss at 0,0 with zero power and level encodes as an empty message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"MapBossPve")]
    public class MapBossPve : IExtensible
    {
        /// <summary>
        /// allPower and currentPower are independent ints; nothing here checks that currentPower
        /// stays within 0 to allPower.
        /// </summary>
        private int _allPower = default(int);
        private int _bossId = default(int);
        private int _currentPower = default(int);
        private uint _level = default(uint);
        private int _x = default(int);
        private int _y = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"allPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int allPower
        {
            get { return _allPower; }
            set { _allPower = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"bossId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"currentPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentPower
        {
            get { return _currentPower; }
            set { _currentPower = value; }
        }

        /// <summary>
        /// level is uint here while bossId is int; both travel as varints on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// x and y are signed and sent as plain varints, so a negative coordinate such as -3 costs
        /// ten bytes, while 200 costs two.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
