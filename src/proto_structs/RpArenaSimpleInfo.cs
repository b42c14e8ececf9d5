using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaSimpleInfo")]
    public class RpArenaSimpleInfo : IExtensible
    {
        private RpData _rpData;
        private int _purchaseTimes = default(int);
        private int _remainTimes = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"remainTimes", DataFormat = DataFormat.TwosComplement)]
        public uint remainTimes { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"purchaseTimes", DataFormat = DataFormat.TwosComplement)]
        public uint purchaseTimes { get; set; }


        [ProtoMember(2, IsRequired = false, Name = @"purchaseTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int purchaseTimes
        {
            get { return _purchaseTimes; }
            set { _purchaseTimes = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"remainTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remainTimes
        {
            get { return _remainTimes; }
            set { _remainTimes = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
