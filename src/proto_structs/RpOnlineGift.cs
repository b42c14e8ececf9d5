/*
 * Protobuf-net message carrying an optional RpData plus a time, an amount and an itemName. Numeric
 * members equal to zero and a null itemName are left out of the output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpOnlineGift")]
    public class RpOnlineGift : IExtensible
    {
        private RpData _rpData;
        private long _time = default(long);
        private int _amount = default(int);
        private string _itemName;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Signed but encoded as a plain varint, not zigzag, so any negative time costs ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// An amount of -1 is sign-extended to 64 bits and written as ten bytes, while 5 takes one.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"amount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// Length-prefixed UTF-8 on the wire; stays null after reading when tag 4 is absent.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"itemName", DataFormat = DataFormat.Default)]
        public string itemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
