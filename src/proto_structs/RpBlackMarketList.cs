using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBlackMarketList")]
    public class RpBlackMarketList : IExtensible
    {
        private RpData _rpData;
        private int _currentRefreshTimes = default(int);
        private int _freeTimes = default(int);
        private ulong _lastRefreshTime = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"currentRefreshTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentRefreshTimes
        {
            get { return _currentRefreshTimes; }
            set { _currentRefreshTimes = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"freeTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int freeTimes
        {
            get { return _freeTimes; }
            set { _freeTimes = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"lastRefreshTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong lastRefreshTime
        {
            get { return _lastRefreshTime; }
            set { _lastRefreshTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
