/*
 * Carries an RpData plus activity quest state: claimed entries as strings, the quest list, a score
 * and an update value. The two lists are read-only and filled in place, by protobuf-net on read
 * and by callers through Add. The class does not relate the claimed strings to the quests, so
 * keeping them consistent is left to its users.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpActivityQuests")]
    public class RpActivityQuests : IExtensible
    {
        private RpData _rpData;
        private readonly List<string> _claimed = new List<string>();
        private readonly List<ActivityQuest> _quests = new List<ActivityQuest>();
        /// <summary>
        /// This is a signed score in TwosComplement, so a negative score costs ten bytes on the
        /// wire. Zero may be omitted.
        /// </summary>
        private int _score = default(int);
        private long _updatedAt = default(long);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"claimed", DataFormat = DataFormat.Default)]
        public List<string> claimed
        {
            get { return _claimed; }
        }

        [ProtoMember(3, Name = @"quests", DataFormat = DataFormat.Default)]
        public List<ActivityQuest> quests
        {
            get { return _quests; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"updatedAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long updatedAt
        {
            get { return _updatedAt; }
            set { _updatedAt = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
