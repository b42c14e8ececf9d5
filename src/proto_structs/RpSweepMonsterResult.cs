/*
 * Defines a protobuf-net message with two optional nested messages: RpData at tag 1 and a Battle
 * at tag 2. Each is written length-prefixed and may be null independently. Unknown fields are
 * preserved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpSweepMonsterResult")]
    public class RpSweepMonsterResult : IExtensible
    {
        private RpData _rpData;
        private Battle _battle;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Written with key 0x12. If no tag 2 is present on read, battle stays null, so readers
        /// must handle its absence.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"battle", DataFormat = DataFormat.Default)]
        public Battle battle
        {
            get { return _battle; }
            set { _battle = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
