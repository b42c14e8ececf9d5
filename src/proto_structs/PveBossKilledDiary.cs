/*
 * Carries a single int bossId under tag 1 as a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"PveBossKilledDiary")]
    public class PveBossKilledDiary : IExtensible
    {
        private int _bossId = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// With DefaultValue 0, a bossId of 0 is not written, so the message is then empty on the
        /// wire. A negative id would take ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"bossId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
