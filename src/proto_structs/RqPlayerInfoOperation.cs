/*
 * Request message that carries a required operation type on player info together with optional
 * icon, name and flag values. rqData and type are required. playerIcon, playerName and
 * notShowIPPos are optional, and each has a DefaultValue attribute that matches its field
 * initializer.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqPlayerInfoOperation")]
    public class RqPlayerInfoOperation : IExtensible
    {
        private RqData _rqData;
        private PlayerInfoOperationType _type;
        /// <summary>
        /// The initializers must match the DefaultValue attributes. protobuf-net omits a value
        /// equal to the default when writing, and a missing field leaves the initializer in place.
        /// So if _playerIcon started as "x", a sent "" would be read back as "x".
        /// </summary>
        private string _playerIcon = "";
        private string _playerName = "";
        private bool _notShowIPPos = false;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public PlayerInfoOperationType type
        {
            get { return _type; }
            set { _type = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"playerIcon", DataFormat = DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        /// <summary>
        /// notShowIPPos false is never written; only true appears on the wire, as key 0x28 followed
        /// by 0x01.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(5, IsRequired = false, Name = @"notShowIPPos", DataFormat = DataFormat.Default)]
        public bool notShowIPPos
        {
            get { return _notShowIPPos; }
            set { _notShowIPPos = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
