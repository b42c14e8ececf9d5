using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"HijackInfo")]
    public class HijackInfo : IExtensible
    {
        private int _exp = default(int);
        private int _food = default(int);
        private readonly List<Reward> _itemList = new List<Reward>();
        private int _silver = default(int);
        private int _wood = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"food", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int food
        {
            get { return _food; }
            set { _food = value; }
        }

        [ProtoMember(3, Name = @"itemList", DataFormat = DataFormat.Default)]
        public List<Reward> itemList
        {
            get { return _itemList; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"wood", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wood
        {
            get { return _wood; }
            set { _wood = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
