using UnityEngine;

namespace IO.Operations
{
    /// <summary>
    /// 技能类型标记
    /// </summary>
    public enum SkillTag
    {
        /// <summary>
        /// All is 0, so an unset tag reads as All, not as nothing.
        /// </summary>
        All,            //全部
        Damage,         //伤害
        Defense,        //拉人、打断
        Buff,           //增益效果
        Move,           //位移
        Projectile,     //弹道
        Channel,        //持续技能
        Aoe,            //依照范围攻击
        Self            //自身技能
    }
}
