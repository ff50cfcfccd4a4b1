/*
 * Accumulates fight-task progress per TaskType by merging incoming records into lists of
 * FightTaskInfoBase. Init must run first: it creates the dictionary, seeds nine task types with
 * empty lists and subscribes both calculate methods to the shared EventNotifyBase under ModeMsg
 * keys, so other code feeds it through broadcast.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightTaskManager
{
    Dictionary<TaskType, List<FightTaskInfoBase>> _taskDic;
    EventNotifyBase<ushort> _notify;

    public FightTaskManager()
    {
    }

    public Dictionary<TaskType, List<FightTaskInfoBase>> TaskDic {
        get {
            return _taskDic;
        }
    }

    public void Init(EventNotifyBase<ushort> notify)
    {
        _notify = notify;
        _taskDic = new Dictionary<TaskType, List<FightTaskInfoBase>>();
        // Keys are ModeMsg values cast to ushort, and broadcasting them with a mismatched argument
        // type makes the notifier log a cast error.
        _notify.add<FightTaskInfoBase>((ushort)ModeMsg.CalculateFightTask, CalculateFightTask);
        _notify.add<FightTaskInfoBase[]>((ushort)ModeMsg.CalculateFightTasks, CalculateFightTasks);

        _taskDic.Add(TaskType.KillTotal, new List<FightTaskInfoBase>());
        _taskDic.Add(TaskType.AssistToTal, new List<FightTaskInfoBase>());
        _taskDic.Add(TaskType.DeadOneGame, new List<FightTaskInfoBase>());
        _taskDic.Add(TaskType.ScoreOneGame, new List<FightTaskInfoBase>());

        _taskDic.Add(TaskType.UseRuneSkillOneGame, new List<FightTaskInfoBase>());
        _taskDic.Add(TaskType.RankWinner, new List<FightTaskInfoBase>());

        _taskDic.Add(TaskType.GetSkillsOneGame, new List<FightTaskInfoBase>());
        _taskDic.Add(TaskType.UseHookOneGame, new List<FightTaskInfoBase>());

        _taskDic.Add(TaskType.Match, new List<FightTaskInfoBase>());
    }

    /// <summary>
    /// 批量处理战斗任务统计信息
    /// </summary>
    public void CalculateFightTasks(FightTaskInfoBase[] info)
    {
        int length = info.Length;
        for (int i = 0; i < length; i++) {
            // Records are merged in array order, and a null array throws.
            CalculateFightTask(info[i]);
        }
    }

    /// <summary>
    /// 处理战斗任务统计信息
    /// </summary>
    public void CalculateFightTask(FightTaskInfoBase info)
    {
        // A task type not seen before stores the incoming object itself, so later merges change
        // the caller's instance.
        if (_taskDic.ContainsKey(info.TaskType) == false) {
            List<FightTaskInfoBase> taskInfo = new List<FightTaskInfoBase>();
            taskInfo.Add(info);
            _taskDic.Add(info.TaskType, taskInfo);
        } else {
            List<FightTaskInfoBase> taskInfo = _taskDic[info.TaskType];
            int num = taskInfo.Count;
            bool tag = false;
            for (int i = 0; i < num; i++) {
                FightTaskInfoBase temp = taskInfo[i];
                // Every stored record with the same ConditionParam gains the count; for example, a
                // stored count of 2 plus an incoming 3 gives 5, and the incoming object is not
                // stored.
                if (temp.CheckCondition(info)) {
                    tag = true;
                    temp.Count += info.Count;
                }
            }
            if (tag == false) {
                taskInfo.Add(info);
            }
        }
    }
}
