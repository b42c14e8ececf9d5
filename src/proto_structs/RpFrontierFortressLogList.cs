/*
 * Wraps a list of FFortressLog entries for one tileId, together with rpData and an isFull flag, as
 * protobuf-net fields 1 to 4. The entries arrive as repeated field 3 and are appended in wire
 * order to the single list instance. Fields 2 and 4 are omitted on write when they are false or
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpFrontierFortressLogList")]
    public class RpFrontierFortressLogList : IExtensible
    {
        private RpData _rpData;
        private bool _isFull = default(bool);
        /// <summary>
        /// Never null and never swapped out, since list has only a getter, so callers add or clear
        /// items in place.
        /// </summary>
        private readonly List<FFortressLog> _list = new List<FFortressLog>();
        private string _tileId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"isFull", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isFull
        {
            get { return _isFull; }
            set { _isFull = value; }
        }

        [ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
        public List<FFortressLog> list
        {
            get { return _list; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"tileId", DataFormat = DataFormat.Default)]
        public string tileId
        {
            get { return _tileId; }
            set { _tileId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
