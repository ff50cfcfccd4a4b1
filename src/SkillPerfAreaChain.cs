/*
 * Area finish step that chains onward after ending the triggers. For each living player in the
 * area's hit history, it looks for a second living target near that player. It then launches a
 * fresh fly sub-skill from that player toward the second target. Each launched copy carries its
 * own chain of fly sub-skills, copied along the first NextSubSkill path. Its hit history blocks
 * the source player for 0.3 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillPerfAreaChain : SkillPerfAreaBase
{
    public SkillPerfAreaChain(SubSkillBase subSkill) : base(subSkill)
    {
    }

    public override void SkillFinish(bool FinishByHit)
    {
        _subSkill.Notify.CleanUp();
        for (int i = 0, imax = _subSkill.List.Length; i < imax; i++)
        {
            if (_subSkill.List[i].TriggerState != SkillTrigger.TriggerState.End)
            {
                _subSkill.List[i].End();
            }
        }
        Dictionary<string,float> hitHis=_subSkill.HitHistory;
        
        if (_subSkill.NextSubSkill != null)
        {
            foreach (string id in hitHis.Keys)
            {

                CharacterBaseCtrl target = RoomDataManager.instance.GetPlayerCtrl(id);
                if (target == null||target.HasDead)
                {
                    continue;
                }
                CharacterBaseCtrl byTarget = SkillTools.GetSkillTarget_SecondDis(target.transform.position, _subSkill.Ctrl,_subSkill.SkillTarget.TargetType, target);
                if (byTarget == null||byTarget.HasDead)
                {
                    continue;
                }

                SubSkillBase subC = new SubSkill_Fly();
                subC.Init(_subSkill.NextSubSkill[0].MainSkillId, _subSkill.NextSubSkill[0].SubSkillId, _subSkill.NextSubSkill[0].ConfigStr);
                subC.SkillPerf = new SkillPerfFlyChain(subC);
                
                GetNext(_subSkill.NextSubSkill[0], subC);

                // The fly starts two units from the source player toward the new target. For
                // example, a source at the origin and a target at (10,0,0) give a start of
                // (2,0,0).
                Vector3 dir = Quaternion.LookRotation((byTarget.transform.position - target.transform.position).normalized).eulerAngles;
                SkillTarget tar = new SkillTarget(dir, target.transform.position + (byTarget.transform.position - target.transform.position).normalized * 2f, byTarget.OwnerID, _subSkill.SkillTarget.TargetType);
                subC.SetSkillTarget(tar);

                Dictionary<string, float> nextHitHistory = new Dictionary<string, float>();
                // The source player's id is stored with a time 0.3 realtime seconds ahead, so the
                // copy cannot hit that player again within that window.
                nextHitHistory.Add(id, Time.realtimeSinceStartup + 0.3f);
                subC.SetNextSkillHitHistory(nextHitHistory);

                subC.StartLogic(_subSkill.Ctrl.OwnerID);
            }
        }

        (_subSkill as SubSkill_Area).RecycleFx();
    }

    //递归  牵引字技能的下一个子技能
    void GetNext(SubSkillBase subSkill,SubSkillBase copySkill)
    {
        // Follows only index 0 of each NextSubSkill array, so any other branches are not copied.
        // The recursion stops at a null or empty array.
        if (subSkill.NextSubSkill != null&&subSkill.NextSubSkill.Length>0)
        {
            SubSkillBase sub = new SubSkill_Fly();
            sub.Init(subSkill.NextSubSkill[0].MainSkillId, subSkill.NextSubSkill[0].SubSkillId, subSkill.NextSubSkill[0].ConfigStr);
            sub.SkillPerf=new SkillPerfFlyChain(sub);
            copySkill.SetNextSkill(new SubSkillBase[] { sub });

            if (subSkill.NextSubSkill!=null)
            {
                GetNext(subSkill.NextSubSkill[0],sub);
            }
        }
    }
}
