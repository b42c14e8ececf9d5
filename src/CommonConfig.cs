/*
 * ScriptableObject asset holding shared settings, loaded into App.CommonCfg by
 * App.DoAfterDownLoad.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Customed Configs/游戏通用配置")]
public class CommonConfig : ScriptableObject
{
	/// <summary>
	/// 区域占领染色色表
	/// </summary>
    public Color[] map_area_occupy_color;
}
