/*
 * Pairs an int dayLeft with a SuperPveTime list and the rpData block as protobuf-net fields 1 to
 * 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpLeftSuperPveAttackTimes")]
    public class RpLeftSuperPveAttackTimes : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Sent as a varint and omitted while 0. A negative value is written as ten bytes, since no
        /// zigzag is used.
        /// </summary>
        private int _dayLeft = default(int);
        /// <summary>
        /// Readonly and never null. protobuf-net appends each decoded SuperPveTime, so the list
        /// keeps wire order.
        /// </summary>
        private readonly List<SuperPveTime> _list = new List<SuperPveTime>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"dayLeft", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dayLeft
        {
            get { return _dayLeft; }
            set { _dayLeft = value; }
        }

        [ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
        public List<SuperPveTime> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Exposes extensionObject to protobuf-net, and creates it on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
