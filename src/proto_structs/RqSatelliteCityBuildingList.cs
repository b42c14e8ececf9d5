/*
 * Request message that gives a city by its id plus a signed satelliteCityPos, along with rqData;
 * all three fields are required.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqSatelliteCityBuildingList")]
    public class RqSatelliteCityBuildingList : IExtensible
    {
        private RqData _rqData;
        private string _cityId;
        private int _satelliteCityPos;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        /// <summary>
        /// This signed int is a plain varint: positions 0 to 127 take one byte, but a negative
        /// value such as -1 takes ten because TwosComplement sign-extends it to 64 bits.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"satelliteCityPos", DataFormat = DataFormat.TwosComplement)]
        public int satelliteCityPos
        {
            get { return _satelliteCityPos; }
            set { _satelliteCityPos = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
