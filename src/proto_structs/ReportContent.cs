/*
 * Groups the possible bodies of a report as seven optional nested protobuf messages: battle,
 * gather, artillery attack, spy, transport, spied and treasure. Nothing in the class enforces that
 * only one is set, so a reader must check each for null. A null member is not written, and on read
 * it stays null unless its field number appears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ReportContent")]
    public class ReportContent : IExtensible
    {
        /// <summary>
        /// Each member starts null. Field numbers 1 to 7 below identify which body is present on
        /// the wire, so reordering the properties is harmless but renumbering breaks existing data.
        /// </summary>
        private BattleReportContent _battleReportContent;
        private GatherReportContent _gatherReportContent;
        private ArtilleryAttackContent _artilleryAttackContent;
        /// <summary>
        /// The property for this field is spyContent and its type is SpyReportContent, while field
        /// 6 holds the separate spyedContent. Keep the two apart when adding or reading reports.
        /// </summary>
        private SpyReportContent _spyContent;
        private TransportReportContent _transportContent;
        private SpyedReportContent _spyedContent;
        private TreasureReportContent _treasureContent;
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

        [ProtoMember(3, IsRequired = false, Name = @"artilleryAttackContent", DataFormat = DataFormat.Default)]
        public ArtilleryAttackContent artilleryAttackContent
        {
            get { return _artilleryAttackContent; }
            set { _artilleryAttackContent = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"spyContent", DataFormat = DataFormat.Default)]
        public SpyReportContent spyContent
        {
            get { return _spyContent; }
            set { _spyContent = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"transportContent", DataFormat = DataFormat.Default)]
        public TransportReportContent transportContent
        {
            get { return _transportContent; }
            set { _transportContent = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"spyedContent", DataFormat = DataFormat.Default)]
        public SpyedReportContent spyedContent
        {
            get { return _spyedContent; }
            set { _spyedContent = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"treasureContent", DataFormat = DataFormat.Default)]
        public TreasureReportContent treasureContent
        {
            get { return _treasureContent; }
            set { _treasureContent = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
