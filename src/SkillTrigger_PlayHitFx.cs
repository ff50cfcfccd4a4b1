/*
 * A skill trigger driven by hit notification 103: it records the collider and hit point, runs the
 * hit logic, shows a pooled hit effect at the hit point, and ends once its lifetime runs out.
 * ParseParam reads its settings from config columns 5 to 11 and subscribes HitBroadcast. End
 * unsubscribes and returns the effect to the pool. Damage itself is only logged here.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillTrigger_PlayHitFx : SkillTrigger.SkillTriggerBase
{
    private GameObject _fx;
    private string _fxName;
    private Vector3 _fxOffset;
    private float _lifeTime;
    private int _targetLayer;
    private float _rangeRadius;
    private float _damage;
    private float _hitLayer;
    private int _nextStep;
    private Collider _collider;
    private Vector3 _hitPoint;

    public override SubSkillBase SubSkill { get { return base.SubSkill; } }


    /// <summary>
    /// Start relies on _collider and _hitPoint, which HitBroadcast sets just before calling it.
    /// </summary>
    public override void Start()
    {
        base.Start();

        int layer = _collider.gameObject.layer;
        // Only the player layer leads to damage; wall, building and any other layer go straight on
        // to the effect.
        switch (layer)
        {
            case LayerManager.LAYER_WALL:
                break;
            case LayerManager.LAYER_PLAYER:
                CalculateDamage();
                break;
            case LayerManager.LAYER_BUILDING:
                break;
        }

        _fx = WeaponPool.instance.GetHitGO(HitPoolType.SKILL_ID_1001);
        _fx.transform.position = _hitPoint;
        // The effect faces the same way as the owner's character model.
        _fx.transform.rotation = _subSkill.Ctrl.characterAni.transform.rotation;
        _fx.transform.localScale = Vector3.one;

        // ■■■ 1.所有玩家检测伤害
        List<PlayerPrivateData> allPlayerPpd = RoomDataManager.instance.GetAllPlayerData();
        // A radius of 0 or less turns the area check off.
        if (_rangeRadius > 0)
        {
            for (int i = 0; i < allPlayerPpd.Count; i++)
            {
                Vector3 targetPos = allPlayerPpd[i].BaseCtrl.gameObject.transform.position;
                Vector3 ownerPos = SubSkill.Ctrl.gameObject.transform.position;

                // Distance is measured from the owner, not from the hit point, and squared values
                // are compared to avoid a square root: with a radius of 3, a player 2.5 units away
                // counts because 6.25 <= 9.
                if (Vector3.SqrMagnitude(targetPos - ownerPos) <= _rangeRadius * _rangeRadius)
                {
                    CalculateDamage();
                }
            }
        }
    }
    public override void Action()
    {
        base.Action();

        // Counts down by Time.deltaTime each frame, and End runs on the first frame the remaining
        // time reaches zero or below.
        _lifeTime = _lifeTime - Time.deltaTime;
        if (_lifeTime <= 0)
        {
            End();
        }
    }

    #region 碰撞后伤害逻辑
    private void CalculateDamage()
    {
        Debug.LogError("击中玩家造成伤害");
    }
    #endregion

    /// <summary>
    /// 子弹击中目标
    /// </summary>
    /// <param name="index"></param>
    /// <param name="collider"></param>
    private void HitBroadcast(int index, Collider collider, Vector3 hitPoint)
    {
        // Broadcasts whose index is not equal to oo are ignored.
        if (oo == index)
        {
            _collider = collider;
            _hitPoint = hitPoint;
            Start();
        }
    }

    public override void End()
    {
        base.End();

        SubSkill.Notify.release<int, Collider, Vector3>(103, HitBroadcast);
        // The effect is returned under the same pool type it was taken from in Start.
        WeaponPool.instance.RecycleHitGO(HitPoolType.SKILL_ID_1001, _fx.transform);
    }
    public override SkillTrigger.TriggerState OnUpdate()
    {
        // Always reports Ready, whatever state the trigger is in.
        return SkillTrigger.TriggerState.Ready;
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);

        // Columns 5 to 11 of the config line are read in this fixed order.
        _fxName = strs[5];//Fx名
        _fxOffset = ValueParseTool.ToVector(strs[6]);//offset
        _lifeTime = ValueParseTool.ToFloat(strs[7]);//持续时间
        _targetLayer = ValueParseTool.ToInt(strs[8]);//作用目标类型
        _rangeRadius = ValueParseTool.ToFloat(strs[9]);//射击命中范围
        _damage = ValueParseTool.ToFloat(strs[10]);//基础伤害值
        _nextStep = ValueParseTool.ToInt(strs[11]);

        SubSkill.Notify.add<int, Collider, Vector3>(103, HitBroadcast);
    }
}
