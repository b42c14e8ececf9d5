/*
 * Protobuf-net request message with the always-written field 1, cityId and marchTeamId strings at
 * fields 2 and 3, and a MarchTeamOperation value at field 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqUpdateMarchTeamOperation")]
    public class RqUpdateMarchTeamOperation : IExtensible
    {
        private RqData _rqData;
        private string _cityId;
        private string _marchTeamId;
        private MarchTeamOperation _operation;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// cityId and marchTeamId are both optional and each is skipped when null; decoding leaves
        /// any absent one null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"operation", DataFormat = DataFormat.Default)]
        public MarchTeamOperation operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        /// <summary>
        /// Unknown fields read during decoding are stored through this hook and written back out on
        /// the next serialize, so fields from newer peers survive a pass through this class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
