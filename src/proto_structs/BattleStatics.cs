/*
 * Groups per-unit statistics for the attacker and defender sides as two repeated message fields,
 * tags 1 and 2. Both lists are created with the object and have no setters, so they are filled in
 * place and are never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"BattleStatics")]
    public class BattleStatics : IExtensible
    {
        private readonly List<UnitStatics> _attacker = new List<UnitStatics>();
        private readonly List<UnitStatics> _defender = new List<UnitStatics>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"attacker", DataFormat = DataFormat.Default)]
        public List<UnitStatics> attacker
        {
            get { return _attacker; }
        }

        [ProtoMember(2, Name = @"defender", DataFormat = DataFormat.Default)]
        public List<UnitStatics> defender
        {
            get { return _defender; }
        }

        /// <summary>
        /// Holds any fields the contract does not declare, so they survive a read-and-write round
        /// trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
