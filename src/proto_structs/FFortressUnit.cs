/*
 * Describes one unit taking part in a fortress camp, carried inside FFortressCamp.units. It holds
 * the owning camp, a name and a position. Start and end times are 32-bit ints, and power before
 * and after is stored as 64-bit longs. Three flags mark gunner, mass and waiting states. The field
 * numbers follow the alphabetical order of the property names, so a renamed property must keep its
 * old number to stay readable by existing peers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"FFortressUnit")]
    public class FFortressUnit : IExtensible
    {
        private CampType _camp;
        private int _endAt = default(int);
        private long _endPower = default(long);
        private bool _isGunner = default(bool);
        private bool _isMass = default(bool);
        private bool _isWait = default(bool);
        private string _name;
        private int _position = default(int);
        private long _power = default(long);
        private int _startAt = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// The camp is an enum with no DefaultValue attribute. Its wire values come from the
        /// CampType definition.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"camp", DataFormat = DataFormat.Default)]
        public CampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        /// <summary>
        /// endAt and startAt are 32-bit ints. A seconds count up to 2147483647 fits, but a
        /// millisecond timestamp would overflow this type and would need a long.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"endAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int endAt
        {
            get { return _endAt; }
            set { _endAt = value; }
        }

        /// <summary>
        /// endPower and power are 64-bit varints. A power of 150000 takes three bytes. Each is
        /// omitted when it is 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"endPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endPower
        {
            get { return _endPower; }
            set { _endPower = value; }
        }

        /// <summary>
        /// The three flags are each written as a one-byte varint when true, and are left out when
        /// false.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"isGunner", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isGunner
        {
            get { return _isGunner; }
            set { _isGunner = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"isMass", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isMass
        {
            get { return _isMass; }
            set { _isMass = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"isWait", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isWait
        {
            get { return _isWait; }
            set { _isWait = value; }
        }

        /// <summary>
        /// A null name is skipped on write.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The position is an unzigzagged int. Its default 0 is omitted, so a unit at position 0
        /// carries no position field on the wire.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long power
        {
            get { return _power; }
            set { _power = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"startAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int startAt
        {
            get { return _startAt; }
            set { _startAt = value; }
        }

        /// <summary>
        /// Returns the unknown-field store, creating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
