/*
 * Request message that sends a msg string and a name string along with rqData; all three are
 * required and length-delimited.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqPaomadeng")]
    public class RqPaomadeng : IExtensible
    {
        private RqData _rqData;
        private string _msg;
        private string _name;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// msg uses key 0x12 and name uses key 0x1A. Each string is prefixed by its UTF-8 byte
        /// length, not its character count, so non-ASCII text has a longer prefix.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
