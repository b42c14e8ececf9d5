/*
 * Carries an RpData with two independent lists as a protobuf message: alliance main halls in field
 * 2 and member shortcuts in field 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceMembersShortcut")]
    public class RpAllianceMembersShortcut : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Both lists are read-only and created with the object, so they are never null, and
        /// protobuf-net appends into them on read. The class sets no link between a member entry
        /// and a main hall, nor between the order of the two lists.
        /// </summary>
        private readonly List<AllianceMainHall> _mainHalls = new List<AllianceMainHall>();
        private readonly List<AllianceMemberShortcut> _members = new List<AllianceMemberShortcut>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"mainHalls", DataFormat = DataFormat.Default)]
        public List<AllianceMainHall> mainHalls
        {
            get { return _mainHalls; }
        }

        [ProtoMember(3, Name = @"members", DataFormat = DataFormat.Default)]
        public List<AllianceMemberShortcut> members
        {
            get { return _members; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
