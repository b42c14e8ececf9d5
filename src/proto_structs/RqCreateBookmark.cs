/*
 * Protobuf-net request wrapping the RqData header and one nested Bookmark message, both optional
 * auto-properties.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// H_CREATE_BOOKMARK: the bookmark to keep; the server gives it its id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RqCreateBookmark")]
    public class RqCreateBookmark : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        /// <summary>
        /// The Bookmark is written as a length-prefixed nested message, and when it is null, field
        /// 2 is skipped.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"bookmark", DataFormat = DataFormat.Default)]
        public Bookmark bookmark { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
