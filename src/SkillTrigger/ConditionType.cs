/*
 * Skill trigger condition kinds with explicit values from 100 to 119, one per member, none
 * skipped. Because each value is written out, reordering the members keeps their numbers.
 */
using UnityEngine;

namespace SkillTrigger
{
    /// <summary>
    /// 技能触发新增条件类型
    /// </summary>
    public enum ConditionType
    {
        /// <summary>
        /// Numbering starts at 100, so every value here stays above 99.
        /// </summary>
        Time = 100,
        BeHit = 101,
        Dead=102,
        Broadcast = 103,
        UseSkillCount = 104,
        BelowHp=105,
        GreaterHp=106,
        KillPlayer=107,
        BeKillByPlayer=108,
        UseSkill=109,
        HitPlayer=110,
        HitPlayerWhenHeSlowDown=111,
        UseSkillBall=112,
        TimeCountDown = 113,
        HitPlayerWhenDebuff=114,
        Reborn=115,
        SomeoneDeadInRange=116, //范围内有玩家死亡
        InGrassOrLava = 117, //在草丛或者岩浆中 
        WillKillPlayer = 118,           //即将击杀的玩家
        WhenSkillCD = 119,            //当某个技能cd时
    }
}
