/// <summary>
/// Holds one set of stat modifiers as public floats. The + operator adds each of b's twelve fields
/// into a and returns a itself. So a + b changes and reuses the left operand instead of building a
/// new instance. BufferTotalAddition relies on this when it sums its list into its single _add
/// object.
/// </summary>
public class BufferAddition
{

    public float PlayerHpPer; // 生命上限比例

    public float PlayerSpeedPer; // 移动速度 比例
    public float SkillDamagePer; // 技能伤害增加比例

    public float SuckBlood; // 吸血比例
    public float SkillCriticalPer; // 技能暴击率
    public float SkillCd; // 技能施法时间 发射频率 cd缩减， 

    public float DamageReductionValue; // 抵抗伤害
    public float BeDamageInCreaseValue; // 受到伤害增加值
    public float ReflectDamage; // 反伤

    public float ExpSpeed; // 吸收经验加速比例

    public float DamageByHealth; //每掉一滴血伤害增加
    public float DamageByDebuff; //debuff状态伤害增加

    public static BufferAddition operator +(BufferAddition a, BufferAddition b)
    {
        a.SkillCd += b.SkillCd;
        a.PlayerSpeedPer += b.PlayerSpeedPer;
        a.SkillDamagePer += b.SkillDamagePer;
        a.PlayerHpPer += b.PlayerHpPer;
        a.DamageReductionValue += b.DamageReductionValue;
        a.BeDamageInCreaseValue += b.BeDamageInCreaseValue;
        a.DamageByHealth += b.DamageByHealth;
        a.DamageByDebuff += b.DamageByDebuff;
        a.SkillCriticalPer += b.SkillCriticalPer;
        a.SuckBlood += b.SuckBlood;
        a.ReflectDamage += b.ReflectDamage;
        a.ExpSpeed += b.ExpSpeed;
        return a;
    }

}
