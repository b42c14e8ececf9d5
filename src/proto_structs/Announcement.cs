/*
 * Carries a single title string under tag 1 as a protobuf message. A null title is not written,
 * and a message without tag 1 decodes with the title left null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"Announcement")]
    public class Announcement : IExtensible
    {
        private string _title;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
