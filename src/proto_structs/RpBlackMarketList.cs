/*
 * Protobuf-net message describing a shop state: the shared rpData field, refresh and free-use
 * counters, the time of the last refresh and the list of wares. Scalars with a zero DefaultValue
 * are omitted when zero. The wares list is filled in place during deserialization.
 */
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
        /// <summary>
        /// Zero counters and a zero lastRefreshTime are never written. A reader cannot tell zero
        /// from absent, and both read back as zero.
        /// </summary>
        private int _currentRefreshTimes = default(int);
        private int _freeTimes = default(int);
        private ulong _lastRefreshTime = default(ulong);
        /// <summary>
        /// Readonly and pre-created, so wares is never null. Each field-5 element in the input is
        /// appended, and each element is written as a separate length-prefixed submessage.
        /// </summary>
        private readonly List<ArenaShopRecord> _wares = new List<ArenaShopRecord>();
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

        /// <summary>
        /// The wares on offer: each its mystery_shop ware_id and how many times it was bought since
        /// the offer was made.
        /// </summary>
        [ProtoMember(5, Name = @"wares", DataFormat = DataFormat.Default)]
        public List<ArenaShopRecord> wares
        {
            get { return _wares; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
