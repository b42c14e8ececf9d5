using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ActivityQuest")]
    public class ActivityQuest : IExtensible
    {
        private ClaimButtonStatus _claimState;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"claimState", DataFormat = DataFormat.Default)]
        public ClaimButtonStatus claimState
        {
            get { return _claimState; }
            set { _claimState = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
