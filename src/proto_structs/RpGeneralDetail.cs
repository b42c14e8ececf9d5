/*
 * Describes one General by detailId, with its Equipment list and the General itself, plus rpData,
 * as protobuf-net fields 1 to 4. Sub-messages and the string are written only when non-null, and
 * the equipment list only when it holds items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpGeneralDetail")]
    public class RpGeneralDetail : IExtensible
    {
        private RpData _rpData;
        private string _detailId;
        /// <summary>
        /// Repeated field 3. Each Equipment is its own length-prefixed entry and is appended to
        /// this readonly list on read.
        /// </summary>
        private readonly List<Equipment> _equipments = new List<Equipment>();
        /// <summary>
        /// Stays null when field 4 is absent, so check it before use.
        /// </summary>
        private General _general;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"detailId", DataFormat = DataFormat.Default)]
        public string detailId
        {
            get { return _detailId; }
            set { _detailId = value; }
        }

        [ProtoMember(3, Name = @"equipments", DataFormat = DataFormat.Default)]
        public List<Equipment> equipments
        {
            get { return _equipments; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"general", DataFormat = DataFormat.Default)]
        public General general
        {
            get { return _general; }
            set { _general = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
