using proto_structs;
using System.Collections.Generic;

/// <summary>
/// 一个皮肤下有多个等级的皮肤。
/// 对应一个item。一个item对应多张图片
/// </summary>
public class SkinItem
{
    /// <summary>
    /// 最低等级，几乎不变。用来做显示icon的标志
    /// </summary>
    public string icon;

    /// <summary>
    /// 当前等级
    /// </summary>
    public SkinItemVO current;

    /// <summary>
    /// 属于自己的皮肤列表
    /// </summary>
    public List<SkinItemVO> skins;
}

/// <summary>
/// 一个等级下的皮肤
/// 对应一个item。一个item对应一张图片
/// </summary>
public class SkinItemVO : ItemVO
{
    /// <summary>
    /// skin is the table row and proto is the server record. A type of Normal or CampLeader makes
    /// the switch request send 0 instead of skin.skin_id.
    /// </summary>
    public GDSKit.skin skin;
    public CastleSkin proto;
    public CastleSkinType type;
}
