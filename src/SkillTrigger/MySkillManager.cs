/*
 * A struct pairs a skill id with string arrays of trigger names and trigger parameters, beside a
 * three-value skill category enum.
 */
using UnityEngine;


namespace SkillTrigger
{
    public struct SkillTxt
    {
        public string SkillId;
        public string[] TriggerName;
        public string[] TriggerParam;
    }
}

namespace IO.Operations
{
    public enum MySkillType
    {
        ACTIVE,
        PASSIVE,
        HERO
    }
}
