/*
 * Carries a completedJobId string and the rpData block as protobuf-net fields 2 and 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpJobComplete")]
    public class RpJobComplete : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Length-prefixed on the wire and omitted when null, so a reader that gets no field 2 sees
        /// null rather than a value.
        /// </summary>
        private string _completedJobId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"completedJobId", DataFormat = DataFormat.Default)]
        public string completedJobId
        {
            get { return _completedJobId; }
            set { _completedJobId = value; }
        }

        /// <summary>
        /// Gives protobuf-net the store for fields this contract does not map.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
