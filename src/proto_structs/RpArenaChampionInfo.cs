/*
 * Protobuf-net message with an optional RpData at tag 1 and two optional strings: championName at
 * tag 2 and championTag at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaChampionInfo")]
    public class RpArenaChampionInfo : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Neither string has an initializer or a DefaultValue. Each therefore reads back null when
        /// its tag is absent and is skipped on write while null.
        /// </summary>
        private string _championName;
        private string _championTag;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// The protobuf format sends strings as length-prefixed UTF-8, so the byte cost depends on
        /// the encoded length rather than the character count.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"championName", DataFormat = DataFormat.Default)]
        public string championName
        {
            get { return _championName; }
            set { _championName = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"championTag", DataFormat = DataFormat.Default)]
        public string championTag
        {
            get { return _championTag; }
            set { _championTag = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
