/*
 * Protobuf-net request holding the RqData header and a string id, both optional auto-properties
 * mapped to fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// H_DELETE_BOOKMARK: the id of the bookmark to drop.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RqDeleteBookmark")]
    public class RqDeleteBookmark : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        /// <summary>
        /// The id travels as a length-prefixed string, and when it is null, field 2 is left out.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
