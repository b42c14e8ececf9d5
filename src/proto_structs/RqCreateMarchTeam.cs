/*
 * Request contract with the RqData header, a cityId, a repeated list of GeneralInMarchTeam entries
 * and an unsigned position. Callers set the scalars and add entries to the list, and protobuf-net
 * writes each entry as its own field-3 record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCreateMarchTeam")]
    public class RqCreateMarchTeam : IExtensible
    {
        private RqData _rqData;
        private string _cityId;
        /// <summary>
        /// The list is created once and is readonly, so it is never null and is never swapped out.
        /// On deserialization protobuf-net adds the entries it reads to this same instance.
        /// </summary>
        private readonly List<GeneralInMarchTeam> _generalInMarchTeam = new List<GeneralInMarchTeam>();
        private uint _position = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        /// <summary>
        /// The property has no setter, so callers fill the team by adding to the returned list. An
        /// empty list writes nothing for field 3, and three entries write three length-prefixed
        /// field-3 records in list order.
        /// </summary>
        [ProtoMember(3, Name = @"generalInMarchTeam", DataFormat = DataFormat.Default)]
        public List<GeneralInMarchTeam> generalInMarchTeam
        {
            get { return _generalInMarchTeam; }
        }

        /// <summary>
        /// position is an unsigned varint whose DefaultValue is 0, so a position of 0 is left off
        /// the wire and reads back as 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint position
        {
            get { return _position; }
            set { _position = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
