/*
 * Sparse attribute map keyed by FighterAttrType as int, where a missing entry reads as 0. Modify
 * adds another set onto this one, Clone copies it, and Format prints it in the fixed order of
 * TypeList.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BattleV3
{
    public class FighterAttr
    {
        public FighterAttr()
        {
        }

        private Dictionary<int, float> attrDic = new Dictionary<int, float>();

        private static readonly FighterAttrType[] TypeList = new FighterAttrType[]{FighterAttrType.Life, FighterAttrType.Attack, FighterAttrType.Defense, FighterAttrType.AttackSpeed,
                                                        FighterAttrType.MoveSpeed, FighterAttrType.Range, FighterAttrType.Hit, FighterAttrType.Dodge, FighterAttrType.Crit, FighterAttrType.Impale};

        public float Get(FighterAttrType attr)
        {
            int num = (int)attr;
            if (attrDic.ContainsKey(num))
            {
                return attrDic[num];
            }
            return 0;
        }

        public void Set(FighterAttrType attr, float value)
        {
            int num = (int)attr;
            attrDic[num] = value;
        }

        /// <summary>
        /// Walks only the ten types in TypeList, adding each delta and clamping at 0, e.g. Life 120
        /// with delta -150 becomes 0. It writes all ten entries, even ones missing on both sides.
        /// </summary>
        public void Modify(FighterAttr attr)
        {
            foreach (var type in TypeList)
            {
                float deltaValue = attr.Get(type);
                float oldValue = this.Get(type);
                float newValue = Math.Max(oldValue + deltaValue, 0);
                this.Set(type, newValue);
            }
        }

        /// <summary>
        /// Copies every stored entry, including any type not in TypeList.
        /// </summary>
        public FighterAttr Clone()
        {
            var result = new FighterAttr();
            foreach (var attr in attrDic)
            {
                result.Set((FighterAttrType)attr.Key, attr.Value);
            }
            return result;
        }

        public string Format()
        {
            var sb = new StringBuilder("(");
            for (var i = 0; i < TypeList.Length; i++)
            {
                var type = TypeList[i];
                sb.Append(type.ToString());
                sb.Append(": ");
                sb.Append(this.Get(type));
                sb.Append(", ");
            }
            sb.Append(")");
            return sb.ToString();
        }
    }
}
