/*
 * Lists one ranked alliance as a protobuf message of five strings and two signed integers, under
 * tags 1 to 7 in the alphabetical order of the names. Decoding fills only the tags present, and
 * the rest keep null or zero. Anything unrecognised goes to the extension object and is written
 * back out on the next encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceRankInfo")]
    public class AllianceRankInfo : IExtensible
    {
        /// <summary>
        /// A zero camp or rank is treated as unset: it is not written, and a missing tag reads back
        /// as zero.
        /// </summary>
        private int _camp = default(int);
        private string _flag;
        private string _id;
        private string _info;
        private string _name;
        private int _rank = default(int);
        private string _tag;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"flag", DataFormat = DataFormat.Default)]
        public string flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        /// <summary>
        /// id, flag, name, info and tag are all plain strings with no null check here, so each may
        /// be null after a decode that lacks its tag.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"tag", DataFormat = DataFormat.Default)]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
