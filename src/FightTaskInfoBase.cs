/*
 * Holds one fight-task record: its TaskType, a condition parameter and a mutable count that
 * FightTaskManager adds to when entries match.
 */
using UnityEngine;

public class FightTaskInfoBase
{
    TaskType _taskType;
    int _conditionParam;
    int _count;

    public FightTaskInfoBase(TaskType type, int conditionParam, int count)
    {
        _taskType = type;
        _conditionParam = conditionParam;
        _count = count;
    }

    public TaskType TaskType {
        get {
            return _taskType;
        }
    }

    public int ConditionParam {
        get {
            return _conditionParam;
        }
    }

    public int Count {
        get {
            return _count;
        }

        set {
            _count = value;
        }
    }

    public bool CheckCondition(FightTaskInfoBase info) {
        // Matching looks only at ConditionParam and ignores the task type and count.
        if (_conditionParam == info.ConditionParam) {
            return true;
        }
        return false;
    }
}
