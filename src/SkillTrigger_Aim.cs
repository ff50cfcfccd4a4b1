/*
 * Subscribes its Start to the sub skill's BroadTrigger message in ParseParam and unsubscribes in
 * End, so Start can run from that message as well as from the condition. On start it levels the
 * effect to yaw only at height 0.6. If the skill target id names a player, it then broadcasts
 * HitBroadcast with that player's collider and position.
 */
using UnityEngine;
using SkillTrigger;

public class SkillTrigger_Aim : SkillTriggerBase
{
    public SkillTrigger_Aim()
    { }

    public override void Start()
    {
        base.Start();
        if (SubSkill.Fx != null)
        {
            SubSkill.Fx.transform.rotation = Quaternion.Euler(0, SubSkill.Fx.transform.eulerAngles.y, 0);
            SubSkill.Fx.transform.position = new Vector3(SubSkill.Fx.transform.position.x, 0.6f, SubSkill.Fx.transform.position.z);
        }
        CharacterBaseCtrl caster = RoomDataManager.instance.GetPlayerCtrl(SubSkill.SkillTarget.TargetId);
        if (caster!=null)
        {
            SubSkill.Notify.broadcast<Collider, Vector3>((ushort)FightMsg.HitBroadcast, caster.GetComponent<Collider>(), caster.transform.position);
        }
    }

    public override void Action()
    {
        base.Action();
    }

    public override void End()
    {
        base.End();
        SubSkill.Notify.release((ushort)FightMsg.BroadTrigger, Start);
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        RuneSkillData data = ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        SubSkill.Notify.add((ushort)FightMsg.BroadTrigger, Start);
        int count = ValueParseTool.ToInt(strs[5]);
    }
}
