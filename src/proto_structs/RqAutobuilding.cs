/*
 * Holds an RqData message, a cityId string and an enable flag at tags 1 to 3 for protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqAutobuilding")]
    public class RqAutobuilding : IExtensible
    {
        private RqData _rqData;
        private string _cityId;
        private bool _enable = default(bool);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        /// <summary>
        /// false equals the DefaultValue and is not written. An enable of false therefore sends
        /// only tags 1 and 2 (the latter only if cityId is set), and a reader treats a missing
        /// field 3 as false.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"enable", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
