/*
 * Holds one battle location as a protobuf-net message with four optional fields under tags 1 to 4,
 * plus a store for unknown fields. Serializers read and write the public properties by tag, and
 * the private fields only back them, so the properties can be set in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"BattleLocation")]
    public class BattleLocation : IExtensible
    {
        private uint _resourceLevel = default(uint);
        private ResourceType _resourceType;
        private string _terrType;
        private BattleLocationType _locationType;
        private IExtension extensionObject;

        /// <summary>
        /// Written as a plain varint. Because the value equal to the zero default is left out, a
        /// reader cannot tell zero from absent. For example, 300 is written as key byte 0x08
        /// followed by AC 02.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"resourceLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint resourceLevel
        {
            get { return _resourceLevel; }
            set { _resourceLevel = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"resourceType", DataFormat = DataFormat.Default)]
        public ResourceType resourceType
        {
            get { return _resourceType; }
            set { _resourceType = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"terrType", DataFormat = DataFormat.Default)]
        public string terrType
        {
            get { return _terrType; }
            set { _terrType = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"locationType", DataFormat = DataFormat.Default)]
        public BattleLocationType locationType
        {
            get { return _locationType; }
            set { _locationType = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
