/*
 * Loads VIP task rows from the VipTask_List asset and filters them by taskType. Add has no
 * exception handling, so bad JSON throws to its caller.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefVipTaskList : BaseRefDataSingleton<RefVipTaskList>
{
    public List<RefVipTask> refList = new List<RefVipTask>();

    public void InitLogout()
    {
        this.refList.Clear();
    }


    protected override string AssetPath
    {
        get { return "VipTask_List"; }
    }

    protected override void Add(string dt)
    {
        RefVipTask[] ary = JsonConvert.DeserializeObject<RefVipTask[]>(dt);
        refList.AddRange(ary);
    }
    /// <summary>
    /// Returns a new list of the matches in load order, empty when no row has that taskType.
    /// </summary>
    public List<RefVipTask> GetTaskListByTaskType(int _taskType)
    {
        List<RefVipTask> returnList = new List<RefVipTask>();
        foreach (RefVipTask rvt in refList)
        {
            if (rvt.taskType == _taskType)
            {
                returnList.Add(rvt);
            }
        }
        return returnList;
    }
}
