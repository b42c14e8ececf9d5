/*
 * Request message naming a level lv and a count qty, sent with the required rqData header, for
 * buying super PVE times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBuySuperPveTimes")]
    public class RqBuySuperPveTimes : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// Both lv and qty default to 0 and are left off the wire at that value. A request for
        /// level 0 or quantity 0 therefore decodes the same as one with those fields missing.
        /// </summary>
        private int _lv = default(int);
        private int _qty = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"qty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int qty
        {
            get { return _qty; }
            set { _qty = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
