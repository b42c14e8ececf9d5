/*
 * Request message built from rqData and four required strings: playerId, typ, subtyp and filter,
 * under tags 2 to 5. Each is length-delimited, so even an empty string costs its key byte plus a
 * zero length byte.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqRankList")]
    public class RqRankList : IExtensible
    {
        private RqData _rqData;
        private string _playerId;
        private string _typ;
        private string _subtyp;
        private string _filter;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"typ", DataFormat = DataFormat.Default)]
        public string typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"subtyp", DataFormat = DataFormat.Default)]
        public string subtyp
        {
            get { return _subtyp; }
            set { _subtyp = value; }
        }

        /// <summary>
        /// filter is the last field, at tag 5 with key byte 0x2A; any higher tags that arrive are
        /// kept in the extension store.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"filter", DataFormat = DataFormat.Default)]
        public string filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
