/*
 * Request message that names a black market entry by its string key and asks for a quantity of it,
 * behind the required rqData header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBuyBlackMarketItems")]
    public class RqBuyBlackMarketItems : IExtensible
    {
        private RqData _rqData;
        private string _key;
        /// <summary>
        /// Unsigned, so a negative quantity cannot be expressed, and TwosComplement writes it as a
        /// plain varint. The default of 0 is omitted, so a quantity of 0 looks the same as a
        /// missing field.
        /// </summary>
        private uint _quantity = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
