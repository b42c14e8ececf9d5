/*
 * Holds a protobuf-net message of four strings (flag, id, name, tag), a uint resourceLevel and a
 * ResourceType enum, under tags 1 to 6.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"MarchTargetSuperResourceInfo")]
    public class MarchTargetSuperResourceInfo : IExtensible
    {
        /// <summary>
        /// The four strings stay null until set or decoded. Null ones are not written, so a reader
        /// cannot tell null from absent.
        /// </summary>
        private string _flag;
        private string _id;
        private string _name;
        private uint _resourceLevel = default(uint);
        /// <summary>
        /// The enum has no DefaultValue attribute, unlike resourceLevel; it is sent as its numeric
        /// value.
        /// </summary>
        private ResourceType _resourceType;
        private string _tag;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"flag", DataFormat = DataFormat.Default)]
        public string flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Carried as a varint, so level 3 is one byte. The DefaultValue of 0 lets the serializer
        /// leave the field out.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"resourceLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint resourceLevel
        {
            get { return _resourceLevel; }
            set { _resourceLevel = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"resourceType", DataFormat = DataFormat.Default)]
        public ResourceType resourceType
        {
            get { return _resourceType; }
            set { _resourceType = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"tag", DataFormat = DataFormat.Default)]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
