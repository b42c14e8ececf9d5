/*
 * Pairs a player id with signed x and y in a three-tag protobuf message. The same fields carry
 * different tags than in AllianceMember (playerId is 1 here and 2 there), so bytes of one cannot
 * be read as the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceMemberShortcut")]
    public class AllianceMemberShortcut : IExtensible
    {
        private string _playerId;
        private int _x = default(int);
        private int _y = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// A null id is omitted when writing, and if tag 1 is absent the id stays null after a
        /// decode.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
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
