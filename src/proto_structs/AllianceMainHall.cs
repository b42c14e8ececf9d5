/*
 * Holds one protobuf message: an alliance flag string and three signed integers. protobuf-net
 * reads and writes it by the tag numbers on the properties. Fields with unknown tags are kept in
 * the extension object, so decoding and then re-encoding does not drop them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceMainHall")]
    public class AllianceMainHall : IExtensible
    {
        private string _allianceFlag;
        private int _rank = default(int);
        private int _x = default(int);
        private int _y = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"allianceFlag", DataFormat = DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }

        /// <summary>
        /// Zero equals the declared default, so it is left off the wire; a negative rank, sent as a
        /// plain varint, takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
