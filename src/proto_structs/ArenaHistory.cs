/*
 * Records one arena fight as a protobuf message under tags 1 to 8: the names and ranks of both
 * sides, a creation time, an id, an isAttack flag and a winner number. Tags follow the
 * alphabetical order of the names. Unknown tags are kept in the extension object for re-encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ArenaHistory")]
    public class ArenaHistory : IExtensible
    {
        private string _attName;
        /// <summary>
        /// attRank and defRank are signed ints, whereas ArenaOpponent and ArenaPlayerInfo hold rank
        /// as uint, so copying between them needs a sign check.
        /// </summary>
        private int _attRank = default(int);
        /// <summary>
        /// An unsigned 64-bit varint, unlike the double createdAt of AllianceRaidHistory, so the
        /// two fields cannot share a decoder.
        /// </summary>
        private ulong _createdAt = default(ulong);
        private string _defName;
        private int _defRank = default(int);
        private string _id;
        /// <summary>
        /// Only true is written; false is the default and leaves tag 7 out.
        /// </summary>
        private bool _isAttack = default(bool);
        /// <summary>
        /// A signed int whose default is zero; zero is not written, so a decoded zero cannot be
        /// told apart from a missing tag.
        /// </summary>
        private int _winner = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"attName", DataFormat = DataFormat.Default)]
        public string attName
        {
            get { return _attName; }
            set { _attName = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"attRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int attRank
        {
            get { return _attRank; }
            set { _attRank = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"defName", DataFormat = DataFormat.Default)]
        public string defName
        {
            get { return _defName; }
            set { _defName = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"defRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int defRank
        {
            get { return _defRank; }
            set { _defRank = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"isAttack", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isAttack
        {
            get { return _isAttack; }
            set { _isAttack = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"winner", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int winner
        {
            get { return _winner; }
            set { _winner = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
