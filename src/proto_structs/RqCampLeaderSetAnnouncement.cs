/*
 * Request message carrying the announcement text a camp leader sets, alongside the required rqData
 * header, as protobuf fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCampLeaderSetAnnouncement")]
    public class RqCampLeaderSetAnnouncement : IExtensible
    {
        private RqData _rqData;
        private string _announcement;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Written as a length-prefixed UTF-8 string. An empty string is still sent with length 0,
        /// while null is left out, so the two differ on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"announcement", DataFormat = DataFormat.Default)]
        public string announcement
        {
            get { return _announcement; }
            set { _announcement = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
