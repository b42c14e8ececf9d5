/*
 * Request message naming one march team by its string id, sent with the shared rqData block; both
 * fields are required.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqRecallMarchTeam")]
    public class RqRecallMarchTeam : IExtensible
    {
        private RqData _rqData;
        private string _marchTeamId;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// marchTeamId is at tag 2 here, while the march requests in this namespace place it at tag
        /// 3 or 6, so its tag has to be looked up per message.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
