/*
 * Protobuf-net message holding only a satellite city type, sent as the enum's wire number, plus a
 * store for unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"SatelliteCity")]
    public class SatelliteCity : IExtensible
    {
        private SatelliteCityType _satelliteCityType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"satelliteCityType", DataFormat = DataFormat.Default)]
        public SatelliteCityType satelliteCityType
        {
            get { return _satelliteCityType; }
            set { _satelliteCityType = value; }
        }

        /// <summary>
        /// Creates the unknown-field store on demand, so fields this class lacks survive decoding
        /// and re-encoding.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
