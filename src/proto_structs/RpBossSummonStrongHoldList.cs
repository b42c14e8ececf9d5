/*
 * Protobuf-net message carrying the shared rpData field and a repeated BossSummonStrongHold field.
 * Its element type is the same one RpBossSummonIndexPage uses for its field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBossSummonStrongHoldList")]
    public class RpBossSummonStrongHoldList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly backing list exposed through a getter only, so it is never null and
        /// protobuf-net fills it by adding elements.
        /// </summary>
        private readonly List<BossSummonStrongHold> _strongHoldList = new List<BossSummonStrongHold>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"strongHoldList", DataFormat = DataFormat.Default)]
        public List<BossSummonStrongHold> strongHoldList
        {
            get { return _strongHoldList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
