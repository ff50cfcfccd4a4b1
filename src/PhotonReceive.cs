/*
 * Receives Photon RPCs on this object's PhotonView and re-broadcasts each one as a FightMsg event
 * through the notifier given to Init. Until Init runs, every handler does nothing, so calls that
 * arrive earlier are lost. Skill RPCs rebuild a SkillTarget from the sent position, rotation,
 * target id and type, and always mark the rotation as relative. The string constants give senders
 * the method names to pass to PhotonView.RPC.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using UnityEngine;

public class PhotonReceive : MonoBehaviourPun
{
    private EventNotifyBase<ushort> _notify;

    /// <summary>
    /// Photon finds the method by the constant's string value, not by its identifier, so each value
    /// must match its [PunRPC] method name exactly; renaming a method without its constant breaks
    /// the call.
    /// </summary>
    public const string Method_RPC_UseSkill = "RPC_UseSkill";
    public const string Method_RPC_UseChargeSkill = "RPC_UseChargeSkill";
    public const string Method_RPC_UseSkillNoConditgion = "RPC_UseSkillNoConditgion";
    public const string Method_RPC_UsePassiveSkilll = "RPC_UsePassiveSkill";
    public const string Method_RPC_StopSkilll = "RPC_StopSkill";
    public const string Method_RPC_SyncTestSkill = "RPC_SyncTestSkill";    
    public const string Method_RPC_ChangeWpon = "RPC_ChangeWpon";    
    public const string Method_RPC_CreateSpeedDownArea = "RPC_CreateSpeedDownArea";    
    public const string Method_RPC_AddScoreToPlayer = "RPC_AddScoreToPlayer";       

    public void Init(EventNotifyBase<ushort> notify) {
        _notify = notify;
    }

    [PunRPC]
    private void RPC_UseSkill(string skillId, Vector3 pos, Vector3 euler, string targetId, SkillTargetEnum targetType, int skillStep, float pressTime)
    {          
        if (_notify != null) {            
            SkillTarget skillTarget = new SkillTarget();
            skillTarget.StartPos = pos;
            skillTarget.StartEuler = euler;
            skillTarget.RelativeEuler = true;
            skillTarget.TargetId = targetId;
            skillTarget.TargetType = targetType;
            skillTarget.PressTime = pressTime;
            // Listeners for UseSkill receive the skill id, the target and the step, in that order.
            _notify.broadcast((ushort)FightMsg.UseSkill, skillId, skillTarget, skillStep);
        }
    }

    [PunRPC]
    private void RPC_UseChargeSkill(Vector3 pos, Vector3 euler, string targetId, SkillTargetEnum targetType, float pressTime)
    {
        if (_notify != null) {            
            SkillTarget skillTarget = new SkillTarget();
            skillTarget.StartPos = pos;
            skillTarget.StartEuler = euler;
            skillTarget.RelativeEuler = true;
            skillTarget.TargetId = targetId;
            skillTarget.TargetType = targetType;
            skillTarget.PressTime = pressTime;
            // Charge skills send no skill id; the listener gets only the target, including
            // PressTime.
            _notify.broadcast((ushort)FightMsg.UseChargeSkill, skillTarget);
        }
    }

    [PunRPC]
    private void RPC_UseSkillNoConditgion(string skillId, Vector3 pos, Vector3 euler, string targetId, SkillTargetEnum targetType, int skillStep)
    {
        if (_notify != null) {            
            SkillTarget skillTarget = new SkillTarget();
            skillTarget.StartPos = pos;
            skillTarget.StartEuler = euler;
            skillTarget.RelativeEuler = true;
            skillTarget.TargetId = targetId;
            skillTarget.TargetType = targetType;
            // Forwards the same data as RPC_UseSkill minus the press time, under a separate
            // message.
            _notify.broadcast((ushort)FightMsg.UseSkillNoCondition, skillId, skillTarget, skillStep);
        }
    }        

    [PunRPC]
    private void RPC_UsePassiveSkill(string skillId, Vector3 pos, Vector3 euler, string targetId, SkillTargetEnum targetType)
    {
        if (_notify != null) {
            SkillTarget skillTarget = new SkillTarget();
            skillTarget.StartPos = pos;
            skillTarget.StartEuler = euler;
            skillTarget.RelativeEuler = true;
            skillTarget.TargetId = targetId;
            skillTarget.TargetType = targetType;
            _notify.broadcast((ushort)FightMsg.UsePassiveSkill, skillId,skillTarget);
        }
    }

    [PunRPC]
    private void RPC_StopSkill(string skillId)
    {
        if (_notify != null) {
            // Only the skill id is forwarded; no target is built.
            _notify.broadcast((ushort)FightMsg.StopSkill, skillId);
        }
    }

    /// <summary>
    /// 测试技能
    /// </summary>
    /// <param name="skillIds">0 普通攻击 1基础技能 2 症状技能</param>
    [PunRPC]
    private void RPC_SyncTestSkill(string[] skillIds) {
        if (_notify != null) {
            _notify.broadcast((ushort)FightMsg.SyncTestSkill, skillIds);
        }
    }

    /// <summary>
    /// 改变武器
    /// </summary>
    [PunRPC]
    private void RPC_ChangeWpon(string[] wponId)
    {
        if (_notify != null)
        {
            _notify.broadcast((ushort)FightMsg.TestChangeWpon, wponId);
        }
    }

    [PunRPC]
    private void RPC_CreateSpeedDownArea(string name,Vector3 pos)
    {
        if (_notify != null) {
            // The area name and position are forwarded unchanged.
            _notify.broadcast((ushort)FightMsg.CreateSpeedDownArea, name, pos);
        }
    }
            
    [PunRPC]
    private void RPC_AddScoreToPlayer(int[] scoreArray) {
        if (_notify != null) {
            _notify.broadcast((ushort)FightMsg.AddScoreToPlayer, scoreArray);            
        }
    }
}
