/*
 * Pairs an isActivate flag with a GrowthFundQuest list and the rpData block as protobuf-net fields
 * 1 to 3. Missing fields read back as false and as an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpGrowthFundQuest")]
    public class RpGrowthFundQuest : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Encoded as a varint 0 or 1 and left off while false, so false and absent look the same
        /// on the wire.
        /// </summary>
        private bool _isActivate = default(bool);
        /// <summary>
        /// Readonly, and decoded quests are appended here in order.
        /// </summary>
        private readonly List<GrowthFundQuest> _quests = new List<GrowthFundQuest>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"isActivate", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isActivate
        {
            get { return _isActivate; }
            set { _isActivate = value; }
        }

        [ProtoMember(3, Name = @"quests", DataFormat = DataFormat.Default)]
        public List<GrowthFundQuest> quests
        {
            get { return _quests; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
