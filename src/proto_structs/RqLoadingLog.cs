/*
 * Request message carrying rqData, a string typ and an int time, each required and written under
 * tags 1, 2 and 3.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqLoadingLog")]
    public class RqLoadingLog : IExtensible
    {
        private RqData _rqData;
        private string _typ;
        private int _time;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"typ", DataFormat = DataFormat.Default)]
        public string typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        /// <summary>
        /// This signed int uses TwosComplement, not ZigZag, so non-negative values stay short but a
        /// negative time such as -1 takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
