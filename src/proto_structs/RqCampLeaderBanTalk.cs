/*
 * Request message from a camp leader naming, by the pid string, the target of a talk ban. Only the
 * rqData header is required.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCampLeaderBanTalk")]
    public class RqCampLeaderBanTalk : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// Null when unset; a null pid is not serialized, so the receiver sees field 2 as absent.
        /// </summary>
        private string _pid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"pid", DataFormat = DataFormat.Default)]
        public string pid
        {
            get { return _pid; }
            set { _pid = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
