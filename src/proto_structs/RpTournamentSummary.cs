/*
 * Holds one tournament result as four signed counters (score, tier, tierRank, totalRank) beside an
 * RpData message at tag 1, serialized by protobuf-net through tags 1 to 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpTournamentSummary")]
    public class RpTournamentSummary : IExtensible
    {
        private RpData _rpData;
        private int _score = default(int);
        private int _tier = default(int);
        private int _tierRank = default(int);
        private int _totalRank = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Every int here uses TwosComplement, which is a plain varint, so a negative value takes
        /// ten bytes. A value of 0 matches the DefaultValue and is left out, so an explicit 0 and a
        /// missing field both read back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"tier", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tier
        {
            get { return _tier; }
            set { _tier = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"tierRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tierRank
        {
            get { return _tierRank; }
            set { _tierRank = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"totalRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int totalRank
        {
            get { return _totalRank; }
            set { _totalRank = value; }
        }

        /// <summary>
        /// Gives protobuf-net the store for unrecognised fields. With createIfMissing false, it
        /// returns null until something has been stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
