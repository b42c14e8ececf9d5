/*
 * Protobuf-net message carrying one job id string as field 1, with a store for unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"SpeedUpItemArgs")]
    public class SpeedUpItemArgs : IExtensible
    {
        private string _jobId;
        private IExtension extensionObject;

        /// <summary>
        /// A null jobId is not written, and a message without field 1 decodes with jobId left null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"jobId", DataFormat = DataFormat.Default)]
        public string jobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
