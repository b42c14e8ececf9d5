/*
 * Holds only a battle type as protobuf field 1. With no DefaultValue the property starts at the
 * enum's zero value, and unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ReportInfo")]
    public class ReportInfo : IExtensible
    {
        private BattleType _battleType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"battleType", DataFormat = DataFormat.Default)]
        public BattleType battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
