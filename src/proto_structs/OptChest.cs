/*
 * Describes a chest as a protobuf-net message: icon and name strings, an int itemSort, a
 * PlayerItemType itemType, an int quality and a repeated list of OptChestItem entries. The item
 * list is readonly and filled in place on decode; everything else is a plain settable value with
 * its own tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"OptChest")]
    public class OptChest : IExtensible
    {
        private string _icon;
        /// <summary>
        /// Holds the chest's possible contents. Each OptChestItem carries its own weight, and
        /// nothing here sums or normalises those weights.
        /// </summary>
        private readonly List<OptChestItem> _itemList = new List<OptChestItem>();
        private int _itemSort = default(int);
        private PlayerItemType _itemType;
        private string _name;
        private int _quality = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        [ProtoMember(2, Name = @"itemList", DataFormat = DataFormat.Default)]
        public List<OptChestItem> itemList
        {
            get { return _itemList; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"itemSort", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemSort
        {
            get { return _itemSort; }
            set { _itemSort = value; }
        }

        /// <summary>
        /// itemType here is the PlayerItemType enum, while OptChestItem.itemType is a plain int.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"itemType", DataFormat = DataFormat.Default)]
        public PlayerItemType itemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// quality and itemSort default to 0 and are skipped when 0.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
