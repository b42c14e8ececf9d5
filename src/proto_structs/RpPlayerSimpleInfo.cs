/*
 * Protobuf-net message that nests a full RpPlayerInfo at tag 2 after the optional RpData, so a
 * reader gets every player field inside one length-prefixed sub-message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPlayerSimpleInfo")]
    public class RpPlayerSimpleInfo : IExtensible
    {
        private RpData _rpData;
        private RpPlayerInfo _playerInfo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Null when tag 2 was absent; the nested RpPlayerInfo has its own RpData, separate from
        /// this message's.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"playerInfo", DataFormat = DataFormat.Default)]
        public RpPlayerInfo playerInfo
        {
            get { return _playerInfo; }
            set { _playerInfo = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
