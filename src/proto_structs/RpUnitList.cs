/*
 * Lists army units for protobuf-net. It holds four single Unit messages named infantry, pikeman,
 * archer and cavalry at tags 2 to 5, then a repeated units list at tag 6, after an RpData message
 * at tag 1. Nothing in this class ties the four single fields to the entries of the list; each is
 * read and written on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpUnitList")]
    public class RpUnitList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Each of these four stays null when its tag is missing, and a null one is not written.
        /// </summary>
        private Unit _infantry;
        private Unit _pikeman;
        private Unit _archer;
        private Unit _cavalry;
        /// <summary>
        /// Never null, since it is created here and has no setter. Reading appends entries, so
        /// merging into an instance that already holds units adds the new ones after them.
        /// </summary>
        private readonly List<Unit> _units = new List<Unit>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"infantry", DataFormat = DataFormat.Default)]
        public Unit infantry
        {
            get { return _infantry; }
            set { _infantry = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"pikeman", DataFormat = DataFormat.Default)]
        public Unit pikeman
        {
            get { return _pikeman; }
            set { _pikeman = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"archer", DataFormat = DataFormat.Default)]
        public Unit archer
        {
            get { return _archer; }
            set { _archer = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"cavalry", DataFormat = DataFormat.Default)]
        public Unit cavalry
        {
            get { return _cavalry; }
            set { _cavalry = value; }
        }

        [ProtoMember(6, Name = @"units", DataFormat = DataFormat.Default)]
        public List<Unit> units
        {
            get { return _units; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
