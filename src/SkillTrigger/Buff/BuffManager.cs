/*
 * Keeps the buffs that are currently on one character in a list. A new buff stacks into an
 * existing one with the same Id unless the new buff ignores stacking. OnUpdate drives each buff's
 * UpdateLogic. The removal methods end matching buffs by calling Finish, or Interrupt for debuffs;
 * within this class, only RemoveBuff takes an entry out of the list. _length caches the list
 * count, and the loops run up to the count cached before they start.
 */
using System.Collections.Generic;

namespace SkillTrigger.Buff
{
    /// <summary>管理器内部Buff会叠加, 内部不保证buff之间的关系和互斥性</summary>
    public class BuffManager
    {
        private List<BuffBase> _list;
        /// <summary>
        /// Cached copy of _list.Count, used as the loop bound in OnUpdate and in the lookup and
        /// removal methods. AddBuff and each removal method refresh it; OnUpdate does not.
        /// </summary>
        private int _length = 0;

        public List<BuffBase> List
        {
            get { return _list; }
        }

        public BuffManager()
        {
            _list = new List<BuffBase>();
        }

        //检测是否有重复ID的BUFF，有的话就刷新
        public void AddBuff(BuffBase buff)
        {
            var isExsit = false;
            // Every entry is checked even after a match, so if several entries share the Id, each
            // of them is refreshed and the new buff is not added.
            for (int i = 0, count = _list.Count; i < count; i++)
            {
                var item = _list[i];
                // When the incoming buff has IgnoreSuperposition set, no entry matches, so it is
                // always added and started as a separate instance.
                if (buff.Id == item.Id && !buff.IgnoreSuperposition)
                {
                    item.RefreshSuperposition();
                    isExsit = true;
                }
            }

            if (!isExsit)
            {
                _list.Add(buff);
                buff.StartLogic();
            }

            _length = _list.Count;
        }


        //刷新所有buff逻辑
        public void OnUpdate()
        {
            for (var i = 0; i < _length; i++)
            {
                _list[i].UpdateLogic();
            }
        }

        //获得指定类型的BUFF
        public BuffBase GetBuff(SkillEffectType buffType)
        {
            for (var i = 0; i < _length; i++)
            {
                if (_list[i].Info.effectType == buffType)
                {
                    return _list[i];
                }
            }

            return null;
        }

        //移除所有buff
        public void RemoveAllBuff(bool force = false)
        {
            for (var i = 0; i < _length; i++)
            {
                // A buff whose effectTime is -1 is skipped unless force is true.
                if (force || _list[i].Info.effectTime != -1)
                {
                    _list[i].Finish();
                }
            }

            _length = _list.Count;
        }

        //移除指定的buff
        public void RemoveBuff(BuffBase buff)
        {
            // Asking to remove a buff that is not in the list changes nothing except refreshing
            // _length.
            if (_list.Contains(buff))
            {
                _list.Remove(buff);
            }

            _length = _list.Count;
        }

        //移除指定ID的buff
        public void RemoveBuffById(string buffId)
        {
            for (var i = 0; i < _length; i++)
            {
                if (buffId == _list[i].Id)
                {
                    _list[i].Finish();
                }
            }

            _length = _list.Count;
        }

        //移除所有Debuff
        public void RemoveAllDebuff()
        {
            for (var i = 0; i < _length; i++)
            {
                var buff = _list[i];
                if (IsDeBuff(buff.Info.effectType))
                {
                    // Debuffs are ended through Interrupt rather than Finish, so each buff type's
                    // own interrupt handling runs.
                    buff.Interrupt();
                }
            }

            _length = _list.Count;
        }

        //移除指定类型的buffer
        public void RemoveBuffByType(SkillEffectType type)
        {
            for (var i = 0; i < _length; i++)
            {
                if (_list[i].Info.effectType == type)
                {
                    _list[i].Finish();
                }
            }

            _length = _list.Count;
        }

        //移除指定类型的Buff,排除指定ID的buff
        public void RemoveBuffByType(SkillEffectType type, string withoutId)
        {
            for (var i = 0; i < _length; i++)
            {
                if (_list[i].Info.effectType == type && _list[i].Id != withoutId)
                {
                    _list[i].Finish();
                }
            }

            _length = _list.Count;
        }

        //移除指定类型的buff
        public void RemoveBuffByTypes(SkillEffectType[] types)
        {
            for (var i = 0; i < _length; i++)
            {
                // A buff whose type appears more than once in types has Finish called once for
                // each occurrence.
                for (var j = 0; j < types.Length; j++)
                {
                    if (_list[i].Info.effectType == types[j])
                    {
                        _list[i].Finish();
                    }
                }
            }

            _length = _list.Count;
        }

        /// <summary>
        /// 是否存在指定类型的Buff
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool IsBuffExistByType(SkillEffectType type)
        {
            for (var i = 0; i < _length; i++)
            {
                if (_list[i].Info.effectType == type)
                {
                    return true;
                }
            }

            return false;
        }

        //打脱指定类型的buff
        public void InterruptBuffByType(SkillEffectType type)
        {
            for (var i = 0; i < _length; i++)
            {
                if (_list[i].Info.effectType == type)
                {
                    _list[i].Interrupt();
                }
            }

            _length = _list.Count;
        }

        /// <summary>
        /// 是否是DeBuff
        /// </summary>
        /// <returns></returns>
        public bool IsDeBuff(SkillEffectType seType)
        {
            var bTemp = false;
            switch (seType)
            {
                case SkillEffectType.Silent: //沉默
                case SkillEffectType.Haul: //拉人
                case SkillEffectType.RemoveBuff: // 移除所有Debuff
                case SkillEffectType.STOP: //禁止移动
                case SkillEffectType.Stun: //眩晕/击飞/转圈
                case SkillEffectType.SpeedDown: //减速
                case SkillEffectType.WarlockShove: //推离
                case SkillEffectType.BecomeSheep: //变羊
                case SkillEffectType.Poison: //中毒
                case SkillEffectType.Freeze: //冰冻
                case SkillEffectType.Shove: //推一下
                case SkillEffectType.GroupDot: //群体伤害持续内伤【群体伤害-非瞬间】
                    bTemp = true;
                    break;
            }

            return bTemp;
        }
    }
}
