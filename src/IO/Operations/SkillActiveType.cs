using UnityEngine;

namespace IO.Operations
{
    /// <summary>
    /// The numbers are explicit, with NONE at 0 and the elements at 1 to 6. Reordering members
    /// keeps their values.
    /// </summary>
    public enum SkillActiveType
    {
        NONE = 0,
        /// <summary>
        /// 自然
        /// </summary>
        NATURAL = 1,
        /// <summary>
        /// 黑暗
        /// </summary>
        DARK = 2,
        /// <summary>
        /// 光明
        /// </summary>
        LIGHT = 3,
        /// <summary>
        /// 雷电
        /// </summary>
        THUNDER = 4,
        /// <summary>
        /// 水
        /// </summary>
        WATER = 5,
        /// <summary>
        /// 火
        /// </summary>
        FIRE = 6
    }
}
