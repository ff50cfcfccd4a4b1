/*
 * Trail pool slots named by skill id; LENGTH, at 2, equals the number of entries before it.
 */
using UnityEngine;


public enum TrailPoolType
{
    Skill_ID_2103,
    Skill_ID_3102,
    LENGTH
}
