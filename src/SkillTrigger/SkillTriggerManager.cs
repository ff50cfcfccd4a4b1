/*
 * A scene-wide registry that ticks every registered trigger once per frame and drops those that
 * report End. Instance is set in Awake and cleared in OnDestroy, so it is null before Awake and
 * after the object is destroyed. Ended triggers are collected in _removeList and removed after the
 * loop, so the loop indices stay valid. Lookups and removal by id scan the list in order and use
 * the first match.
 */
using System.Collections.Generic;
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerManager : MonoBehaviour
    {
        private static SkillTriggerManager _instance;
        private List<SkillTriggerBase> _list;
        private List<SkillTriggerBase> _removeList;
        public static SkillTriggerManager Instance
        {
            get
            {
                return _instance;
            }
        }
        private void Awake()
        {
            _instance = this;
            _list = new List<SkillTriggerBase>();
            _removeList = new List<SkillTriggerBase>();
        }
        private void OnDestroy()
        {
            _instance = null;
        }
        private void Update()
        {
            // Count is read before the loop, so a trigger added during this frame's updates is
            // first ticked on the next frame.
            int count = _list.Count;
            for (int i = 0; i < count; i++)
            {
                TriggerState state = _list[i].OnUpdate();
                if (state == TriggerState.End)
                {
                    _removeList.Add(_list[i]);
                }
            }
            count = _removeList.Count;
            if (count > 0)
            {
                // List.Remove drops the first equal entry; AddTrigger keeps each instance in the
                // list at most once.
                for (int i = count - 1; i >= 0; i--)
                {
                    _list.Remove(_removeList[i]);
                }
                _removeList.Clear();
            }
        }
        /// <summary>
        /// A repeat of an instance already in the list is not added; the repeat is logged with its
        /// caster and sub skill id.
        /// </summary>
        public void AddTrigger(SkillTriggerBase trigger)
        {
            if (!_list.Contains(trigger))
            {
                _list.Add(trigger);
            }
            else
            {
                Debug.LogError("已经存在的触发器, 施法者 = " + trigger.SubSkill.Ctrl + ",技能 = " + trigger.SubSkill.SubSkillId);
            }
        }
        /// <summary>
        /// Finds the first trigger owned by ownerId and, if it is a SkillTrigger_PlayFxByChargeAtk,
        /// logs the owner's name with ss; it returns nothing and changes no state.
        /// </summary>
        public void HasChargeTrigger(string ownerId, TriggerType type, string ss)
        {
            int count = _list.Count;
            for (int i = 0; i < count; i++)
            {
                List<SkillTriggerBase> test = new List<SkillTriggerBase>();
                if (_list[i].SubSkill.Ctrl.OwnerID.Equals(ownerId))
                {
                    test.Add(_list[i]);
                    if (_list[i] is SkillTrigger_PlayFxByChargeAtk)
                    {
                        Debug.LogError("" + _list[i].SubSkill.Ctrl.name + ",,,,," + ss);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Returns the first trigger with the given id, or null if none matches.
        /// </summary>
        public SkillTriggerBase GetTrigger(string triggerId)
        {
            for (int i = 0, iMax = _list.Count; i < iMax; i++)
            {
                if (_list[i].TriggerId.Equals(triggerId))
                {
                    return _list[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Removes only the first trigger with this id and does not call End on it, unlike
        /// RemoveAll; an unknown id does nothing.
        /// </summary>
        public void RemoveTrigger(string triggerId)
        {
            int count = _list.Count;
            int index = -1;
            for (int i = 0; i < count; i++)
            {
                SkillTriggerBase item = _list[i];
                if (item.TriggerId.Equals(triggerId))
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                _list.RemoveAt(index);
            }
        }
        /// <summary>
        /// Calls End on each trigger from last to first, then clears the list, so all triggers are
        /// dropped at once instead of on the next Update.
        /// </summary>
        public void RemoveAll()
        {
            int count = _list.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                SkillTriggerBase item = _list[i];
                item.End();
            }
            _list.Clear();
        }
    }
}
