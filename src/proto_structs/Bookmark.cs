/*
 * Pairs a nested Coord message with a string id, a string name and a BookmarkCategory value. Only
 * coord has an explicit backing field, the other three are auto-properties, and all four fields
 * are optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"Bookmark")]
    public class Bookmark : IExtensible
    {
        private Coord _coord;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"coord", DataFormat = DataFormat.Default)]
        public Coord coord
        {
            get { return _coord; }
            set { _coord = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        /// <summary>
        /// The enum is written as a varint of its numeric value. TwosComplement here only selects
        /// the plain varint form, not zigzag.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"category", DataFormat = DataFormat.TwosComplement)]
        public BookmarkCategory category { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
