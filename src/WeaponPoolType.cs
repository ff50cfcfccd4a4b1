/*
 * Weapon pool slots named by skill id and numbered implicitly from zero. LENGTH comes after the 48
 * entries and so equals 48, their count.
 */
using UnityEngine;

/// <summary>
/// 回合制（或）飞镖
/// </summary>
public enum WeaponPoolType
{
    SKILL_ID_2001,
    SKILL_ID_1001,
    SKILL_ID_1005,
    SKILL_ID_0009,
    SKILL_ID_0011,
    SKILL_ID_1002,
    SKILL_ID_2003,
    SKILL_ID_6002,
    SKILL_ID_4005,
    SKILL_ID_4004,
    SKILL_ID_3002,
    SKILL_ID_4003,
    SKILL_ID_3005,
    SKILL_ID_1003,
    SKILL_ID_4007,
    SKILL_ID_6010,
    SKILL_ID_6004,
    SKILL_ID_6008,
    SKILL_ID_6009,
    SKILL_ID_6001,
    SKILL_ID_2008,
    SKILL_ID_1007,
    SKILL_ID_6007,
    SKILL_ID_7001,
    SKILL_ID_4101,
    /// <summary>
    /// Skill 3101 has two slots, _1 and _2, each with its own value.
    /// </summary>
    SKILL_ID_3101_1,
    SKILL_ID_3101_2,
    SKILL_ID_7004,
    SKILL_ID_3103,
    SKILL_ID_9007,
    SKILL_ID_6106,
    SKILL_ID_7003,
    SKILL_ID_6107,
    SKILL_ID_2102,
    SKILL_ID_2103,
    SKILL_ID_6108,
    SKILL_ID_6103,
    SKILL_ID_6104,
    SKILL_ID_1101,
    SKILL_ID_7005,
    SKILL_ID_80009,
    SKILL_ID_7002,
    SKILL_ID_3102,
    SKILL_ID_9001,
    SKILL_ID_6101,
    SKILL_ID_2104,
    /// <summary>
    /// The last two entries are named by effect rather than by skill id.
    /// </summary>
    SKILL_THUNDER_PUNISH,
    SKILL_FIRE_BLASTING,
    LENGTH
}
