/*
 * Carries the arguments for a rebuild-satellite-city item as a protobuf message: a city id, a
 * position number and a satellite city type. The three fields are independent optional values, and
 * the class checks none of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RebuildSatelliteCityItemArgs")]
    public class RebuildSatelliteCityItemArgs : IExtensible
    {
        private string _cityId;
        /// <summary>
        /// This is a signed int written with TwosComplement, so a negative position costs ten bytes
        /// on the wire. A zero may be omitted because of its DefaultValue.
        /// </summary>
        private int _satelliteCityPos = default(int);
        /// <summary>
        /// It has no DefaultValue, so it starts at the enum's zero value.
        /// </summary>
        private SatelliteCityType _satelliteCityType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"satelliteCityPos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int satelliteCityPos
        {
            get { return _satelliteCityPos; }
            set { _satelliteCityPos = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"satelliteCityType", DataFormat = DataFormat.Default)]
        public SatelliteCityType satelliteCityType
        {
            get { return _satelliteCityType; }
            set { _satelliteCityType = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
