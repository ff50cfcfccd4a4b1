/*
 * Area finish step that splits after ending the triggers. For each hit-history id that still
 * resolves to a player controller, it starts a new area sub-skill at that player's position. The
 * new sub-skill uses the first next sub-skill's ids, config and channel flag. Dead players are not
 * filtered out here.
 */
using UnityEngine;
using System.Collections.Generic;
using Photon.Pun;

public class SkillPerfAreaDivision : SkillPerfAreaBase
{
    public SkillPerfAreaDivision(SubSkillBase subSkill) : base(subSkill)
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
        Dictionary<string, float> hitHis = _subSkill.HitHistory;
        if (_subSkill.NextSubSkill != null)
        {
            foreach (string id in hitHis.Keys)
            {
                CharacterBaseCtrl target = RoomDataManager.instance.GetPlayerCtrl(id);
                if (target == null)
                {
                    continue;
                }
                SubSkillBase subC = new SubSkill_Area((_subSkill.NextSubSkill[0] as SubSkill_Area).IsChannel);
                subC.Init(_subSkill.NextSubSkill[0].MainSkillId, _subSkill.NextSubSkill[0].SubSkillId, _subSkill.NextSubSkill[0].ConfigStr);
                subC.SkillPerf = new SkillPerfAreaBase(subC);
                // Only StartPos is set; the other target fields keep their defaults.
                SkillTarget tar = new SkillTarget();
                tar.StartPos = target.transform.position;
                subC.SetSkillTarget(tar);
                subC.StartLogic(_subSkill.Ctrl.OwnerID);
            }
        }
        (_subSkill as SubSkill_Area).RecycleFx();
    }
}
