/*
 * Carries LuckyDrawPondInfo entries as repeated protobuf-net field 2, with the rpData block in
 * field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpLuckyDrawPondInfoList")]
    public class RpLuckyDrawPondInfoList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Allocated once and exposed without a setter, so callers and the deserializer both add to
        /// this instance. It reads back empty, not null, when field 2 is absent.
        /// </summary>
        private readonly List<LuckyDrawPondInfo> _pondInfoList = new List<LuckyDrawPondInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"pondInfoList", DataFormat = DataFormat.Default)]
        public List<LuckyDrawPondInfo> pondInfoList
        {
            get { return _pondInfoList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
