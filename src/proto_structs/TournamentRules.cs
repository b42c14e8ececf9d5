/*
 * Protobuf-net message tying a rule id string to its TournamentRuleType; TournamentInfo.scroeRules
 * holds a list of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TournamentRules")]
    public class TournamentRules : IExtensible
    {
        private string _id;
        private TournamentRuleType _type;
        private IExtension extensionObject;

        /// <summary>
        /// A null id is not written and an absent field 1 leaves id null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A fresh TournamentRules has type 0, TOURNAMENT_RULE_TYPE_NONE, until set or decoded.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public TournamentRuleType type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
