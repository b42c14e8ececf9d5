/*
 * Pairs an end value with the ranking activity type it belongs to, as a two-field protobuf
 * message.
 */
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
        /// <summary>
        /// It starts at PlayerLevel to match the DefaultValue on typ, so a message without field 2
        /// reads back as PlayerLevel and a PlayerLevel value may be left out when writing. Changing
        /// the initializer or the attribute without the other would make decoded messages differ
        /// from new objects.
        /// </summary>
        private RankActivityType _typ = RankActivityType.PlayerLevel;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"endat", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong endat
        {
            get { return _endat; }
            set { _endat = value; }
        }

        /// <summary>
        /// The ranking the end time is for, which the ranking proxies compare with theirs.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"typ", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(RankActivityType.PlayerLevel)]
        public RankActivityType typ
        {
            get { return _typ; }
            set { _typ = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
