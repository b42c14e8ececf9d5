/*
 * Holds a list of Reward entries as repeated protobuf-net field 2, beside the rpData block in
 * field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpLuckDrawRecords")]
    public class RpLuckDrawRecords : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly, so it is never null. protobuf-net appends each decoded Reward here, and an
        /// empty list writes no field 2.
        /// </summary>
        private readonly List<Reward> _rewards = new List<Reward>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// What each draw gave, in the draws' order.
        /// </summary>
        [ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Reward> rewards
        {
            get { return _rewards; }
        }

        /// <summary>
        /// Returns extensionObject, and creates it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
