using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpTournamentPlayerRankList")]
    public class RpTournamentPlayerRankList : IExtensible
    {
        private RpData _rpData;
        private uint _myRank = default(uint);
        private uint _myScore = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"myRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"myScore", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint myScore
        {
            get { return _myScore; }
            set { _myScore = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
