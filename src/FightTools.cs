/*
 * Combat helpers: a linear check for whether a layer is in a list, and a damage formula that turns
 * a base value into damage according to the damage type, reading health from the attacker or the
 * target.
 */
using UnityEngine;

public class FightTools
{
	public static bool ContainsLayer(int layer, int[] hitLayers)
	{
		for (int i = 0; i < hitLayers.Length; i++)
		{
			if (hitLayers[i] == layer)
				return true;
		}
		return false;
	}

	/// <param name="type"></param>
	/// <param name="self">攻击者</param>
	/// <param name="target">被攻击者</param>
	/// <param name="value">基础value</param>
	/// <returns></returns>
	public static float GetDamage(DamageType type, CharacterBaseCtrl self, CharacterBaseCtrl target, float value)
	{
		float res = 0;
		switch (type)
		{
			case DamageType.Fixed:
				res = value;
				break;
			// Current health is truncated to an int before multiplying, so 150.7 health with value
			// 0.1 gives 15.
			case DamageType.SelfHpPercent:
				res = (int)self.Health * value;
				break;
			case DamageType.TargetHpPercent:
				res = (int)target.Health * value;
				break;
			// Lost health becomes a percentage of max health: with maxHealth 200 and Health 150.7
			// this is (200 - 150) / 200 * 100 = 25, then multiplied by value.
			case DamageType.SelfLostHpPercent:
				res = (((self.maxHealth - (int)self.Health) * 1f) / (self.maxHealth * 1f)) * 100 * value;
				break;
			case DamageType.TargetLostHpPercent:
				res = (((target.maxHealth - (int)target.Health) * 1f) / (target.maxHealth * 1f)) * 100f * value;
				break;
			case DamageType.SelfMaxHpPercent:
				res = self.maxHealth * value;
				break;
			case DamageType.TargetMaxHpPercent:
				res = target.maxHealth * value;
				break;
			// Any type not listed here gives 0 damage.
			default:
				break;
		}
		return res;
	}
}
