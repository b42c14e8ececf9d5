using System.Collections.Generic;
using proto_structs;

/// <summary>
/// What an equipment piece gives, worked out once from the equipment tables: its fixed
/// property, the random properties its stars have opened, its special buffs, and the text keys
/// of its name.
/// </summary>
public class EquipmentCacheData
{
    public class EquipmentBasePropertyCache
    {
        public EquipmentPropertyType type;
        public int value;
    }

    /// <summary>
    /// A special buff: desc names its text ("equipment.{desc}.desc"); valueType 0 is a share,
    /// any other a plain number.
    /// </summary>
    public class EquipmentSpecialBuffCache
    {
        public string desc;
        public int valueType;
        public float value;
    }

    public string nameKey;
    public string prefixKey;
    public int star;
    public uint level;
    public EquipmentBasePropertyCache basePropertie;
    public List<EquipmentBasePropertyCache> randomProperties = new List<EquipmentBasePropertyCache>();
    public List<EquipmentSpecialBuffCache> specialBuffs = new List<EquipmentSpecialBuffCache>();
}
