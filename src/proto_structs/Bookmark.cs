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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
