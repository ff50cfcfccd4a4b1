using UnityEngine;

namespace IO.Operations
{
    /// <summary>
    /// None is 0 and is the default. The numbers are implicit, so inserting a member shifts every
    /// later value.
    /// </summary>
    public enum ItemType
    {
        None,
        /// <summary>
        /// 货币类型
        /// </summary>
        Currency,
        /// <summary>
        /// 英雄碎片
        /// </summary>
        HeroChip,
        /// <summary>
        /// 技能碎片
        /// </summary>
        SkillChip,
        /// <summary>
        /// 表情碎片
        /// </summary>
        FaceChip,
        /// <summary>
        /// 召唤书
        /// </summary>
        SummonBook,
        /// <summary>
        /// 其他
        /// </summary>
        OtherItem
    }
}
