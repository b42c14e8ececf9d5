/*
 * Protobuf-net request message with the always-written field 1 and an optional playerId string at
 * field 2, plus an extension store for fields this class does not declare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGetPlayerFortressLevel")]
    public class RqGetPlayerFortressLevel : IExtensible
    {
        private RqData _rqData;
        private string _playerId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Unlike field 1, this member is marked optional, so a null playerId produces no bytes at
        /// all.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
