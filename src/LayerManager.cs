using UnityEngine;

/// <summary>
/// These values must match the layer indices in the Unity project settings. They are used as switch
/// case labels, so they must stay const.
/// </summary>
public class LayerManager
{
	public const int LAYER_DEFAULT = 0;//默认
	public const int LAYER_WATER = 4;//水 忽略碰撞
	public const int LAYER_WEAPON = 8;//武器
	public const int LAYER_Refelct = 9;//反射检测层
	public const int LAYER_WALL = 10;//蹲伏隐藏层
	public const int LAYER_GRASS = 11;//草丛 不可站立
	public const int LAYER_PLAYER = 12;//角色碰撞
	public const int LAYER_BUILDING = 13;//建筑物
	public const int LAYER_COLLECTOR = 14;//宝典收集物
	public const int LAYER_LAVA = 15;//岩浆
	public const int LAYER_AIRWALL = 16;//空气墙
	public const int LAYER_ACTIVESKIN = 17;//受武器皮肤影响的模型层
}
