/*
 * Request contract with the RqData header and three optional strings, cityId, generalId and
 * marchTeamId, mapped to fields 2 to 4. The properties wrap backing fields and do no checking, so
 * any combination of nulls is accepted and sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqDismissGeneralInMarchTeam")]
    public class RqDismissGeneralInMarchTeam : IExtensible
    {
        private RqData _rqData;
        private string _cityId;
        /// <summary>
        /// generalId is optional, so a null value drops field 3 entirely, while an empty string is
        /// still written.
        /// </summary>
        private string _generalId;
        private string _marchTeamId;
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

        [ProtoMember(3, IsRequired = false, Name = @"generalId", DataFormat = DataFormat.Default)]
        public string generalId
        {
            get { return _generalId; }
            set { _generalId = value; }
        }

        /// <summary>
        /// The serializer writes the fields in number order, cityId, then generalId, then
        /// marchTeamId, whatever order the caller set them in.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
