/*
 * Shows a pooled effect at _fxOffset from the caster's effect anchor, moved to the height of the
 * caster's effect bone and optionally parented to the anchor. Action counts _lifeTime down. Once
 * it runs out, the effect goes back to the pool and DisableHit is broadcast.
 */
using UnityEngine;

public class SkillTrigger_PlayFxAtAtkPos : SkillTrigger.SkillTriggerBase
{
    //添加特效
    private string _fxName;

    private Vector3 _fxOffset;
    private bool _isAddToTarget;
    private float _lifeTime;

    private GameObject _fx;

    public override void Start()
    {
        base.Start();
        Vector3 initPos = _subSkill.Ctrl.effectObjInPlayerAni.transform.TransformPoint(_fxOffset);

        _fx = GamePool.instance.GetGO(_fxName, true);
        if (_fx != null)
        {
            _fx.transform.position = initPos;
            if (_isAddToTarget)
            {
                // Setting parent directly keeps the world position that was just set.
                _fx.transform.parent = _subSkill.Ctrl.effectObjInPlayerAni.transform;
                
            }

            _fx.transform.position = new Vector3(_fx.transform.position.x, _subSkill.Ctrl.effectObjInPlayerBone.transform.position.y, _fx.transform.position.z);
            _fx.transform.localScale = Vector3.one;
            _fx.SetActive(true);
        }
    }

    public override void Action()
    {
        base.Action();
        _lifeTime -= Time.deltaTime;
        if (_lifeTime <= 0)
        {
            if (_fx != null)
            {
                GamePool.instance.RecycleGO(_fx.name, _fx.transform);
            }
            SubSkill.Notify.broadcast((ushort)FightMsg.DisableHit, false);
        }
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        // Fields 5 to 8 are the pool name, the '|'-separated offset, whether to attach to the
        // caster, and the lifetime in seconds.
        _fxName = strs[5].Trim();
        _fxOffset = ValueParseTool.ToVector(strs[6], '|');
        _isAddToTarget = ValueParseTool.ToBool(strs[7]);
        _lifeTime = ValueParseTool.ToFloat(strs[8]);
    }
}
