using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ReportContent")]
    public class ReportContent : IExtensible
    {
        private BattleReportContent _battleReportContent;
        private GatherReportContent _gatherReportContent;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"battleReportContent", DataFormat = DataFormat.Default)]
        public BattleReportContent battleReportContent
        {
            get { return _battleReportContent; }
            set { _battleReportContent = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"gatherReportContent", DataFormat = DataFormat.Default)]
        public GatherReportContent gatherReportContent
        {
            get { return _gatherReportContent; }
            set { _gatherReportContent = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
