/*
 * Request contract with the RqData header, an unsigned position and a questId string, mapped by
 * protobuf-net to fields 1 to 3 through plain property wrappers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqDailyKingdomQuestOperation")]
    public class RqDailyKingdomQuestOperation : IExtensible
    {
        private RqData _rqData;
        private uint _position = default(uint);
        private string _questId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// position is an unsigned varint with DefaultValue 0, so a position of 0 is not written
        /// and a reader that finds no field 2 sets it to 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// questId is optional: a null id drops field 3, while an empty string is still sent with
        /// length zero.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"questId", DataFormat = DataFormat.Default)]
        public string questId
        {
            get { return _questId; }
            set { _questId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
