using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RankActivityInfo")]
    public class RankActivityInfo : IExtensible
    {
        private ulong _endat = default(ulong);
        private string _typ;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"endat", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong endat
        {
            get { return _endat; }
            set { _endat = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"typ", DataFormat = DataFormat.Default)]
        public string typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
