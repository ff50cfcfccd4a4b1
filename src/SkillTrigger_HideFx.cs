/// <summary>
/// 隐藏其他状态特效
/// </summary>
public class SkillTrigger_HideFx : SkillTrigger.SkillTriggerBase
{
    public override void Start()
    {
        base.Start();
        // When the caster is on a different side from the local player, Start deactivates the
        // SkillCollider's Root object on this client only, while same-side players keep seeing it.
        if (_subSkill.Ctrl.SideID != PlayerCtrl.LocalPlayerInstance.SideID)
        {
            UnityEngine.GameObject nodeRoot = _subSkill.Fx.GetComponent<SkillCollider>().Root;
            if (nodeRoot != null)
            {
                nodeRoot.SetActive(false);
            }

        }
    }
    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);        
    }
}
