/*
 * Bundles optional nested Equipment, ReportInfo and Reward messages with a description string and
 * a share id string. Each nested message is null until it is set or read. Serialization writes
 * only the ones present, so an instance may carry any subset, from none to all three.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ChatShareInfo")]
    public class ChatShareInfo : IExtensible
    {
        private Equipment _equipmentInfo;
        private ReportInfo _reportInfo;
        private Reward _rewardInfo;
        private string _shareDesc;
        private string _shareId;
        private IExtension extensionObject;

        /// <summary>
        /// A nested message is written as a length-prefixed block that holds that message's own
        /// encoding, in this case Equipment's tags 1 to 8.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"equipmentInfo", DataFormat = DataFormat.Default)]
        public Equipment equipmentInfo
        {
            get { return _equipmentInfo; }
            set { _equipmentInfo = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"reportInfo", DataFormat = DataFormat.Default)]
        public ReportInfo reportInfo
        {
            get { return _reportInfo; }
            set { _reportInfo = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"rewardInfo", DataFormat = DataFormat.Default)]
        public Reward rewardInfo
        {
            get { return _rewardInfo; }
            set { _rewardInfo = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"shareDesc", DataFormat = DataFormat.Default)]
        public string shareDesc
        {
            get { return _shareDesc; }
            set { _shareDesc = value; }
        }

        /// <summary>
        /// When null, this field is skipped on write and stays null after reading.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"shareId", DataFormat = DataFormat.Default)]
        public string shareId
        {
            get { return _shareId; }
            set { _shareId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
