using System;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// H_POST_BUILD_SATELLITE_CITY: the satellite city at satelliteCityPos (from 1) of the city built
    /// as a city of the type chosen; its fields follow RqSatelliteCityBuildingList's, the type after.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RqBuildSatelliteCity")]
    public class RqBuildSatelliteCity : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"satelliteCityPos", DataFormat = DataFormat.TwosComplement)]
        public int satelliteCityPos { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"satelliteCityType", DataFormat = DataFormat.Default)]
        public SatelliteCityType satelliteCityType { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
