/*
 * Protobuf-net message that holds an optional RpData at tag 1 and a repeated ArenaHistory list at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaHistoryList")]
    public class RpArenaHistoryList : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// This field is declared after the rpData property, but wire order follows the tag
        /// numbers, so historyList is written after rpData. Entries read in are appended.
        /// </summary>
        private readonly List<ArenaHistory> _historyList = new List<ArenaHistory>();

        [ProtoMember(2, Name = @"historyList", DataFormat = DataFormat.Default)]
        public List<ArenaHistory> historyList
        {
            get { return _historyList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
