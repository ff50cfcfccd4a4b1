/*
 * An area that, on the master client only, applies a one-second speed effect with value -0.3 to
 * enemy characters it touches. Init fixes its settings: stay-type triggering, hit layer 12, enemy
 * targets and a 0.5-second check interval. Each trigger event must pass the layer filter and
 * OnHitPlayer, which throttles hits per character, before OnHit builds and applies the effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Photon.Pun;

public class SpeedDownArea : SkillCollider
{
    public void Init(ColliderInfo colliderInfo, CharacterBaseCtrl owner)
    {
        _colliderInfo = new ColliderInfo(owner, OnTriggerType.Stay, new int[1] { 12 }, SkillTargetEnum.Enemy, 0.5f);
    }

    protected override void OnTriggerEnter(Collider other)
    {
        // Each handler runs only when the configured trigger type's numeric value is at least that
        // of its own event.
        if (PhotonNetwork.IsMasterClient && (int)_colliderInfo.Type >= (int)OnTriggerType.Enter
            && FightTools.ContainsLayer(other.gameObject.layer, _colliderInfo.HitLayers)
            && OnHitPlayer(other))
        {
            OnHit(other);
        }
    }

    protected override void OnTriggerStay(Collider other)
    {
        if (PhotonNetwork.IsMasterClient && (int)_colliderInfo.Type >= (int)OnTriggerType.Stay
            && FightTools.ContainsLayer(other.gameObject.layer, _colliderInfo.HitLayers)
            && OnHitPlayer(other))
        {
            OnHit(other);
        }
    }

    protected override void OnTriggerExit(Collider other)
    {
        if (PhotonNetwork.IsMasterClient && (int)_colliderInfo.Type >= (int)OnTriggerType.Exit
            && FightTools.ContainsLayer(other.gameObject.layer, _colliderInfo.HitLayers)
            && OnHitPlayer(other))
        {
            OnHit(other);
        }
    }

    protected override bool OnHitPlayer(Collider other)
    {
        CharacterBaseCtrl hitPlayer = null;
        if (other.gameObject.layer == 12)
        {
            hitPlayer = other.gameObject.GetComponent<CharacterBaseCtrl>();
            if (hitPlayer != null && SkillTools.IsTargetByTargetEnum(_colliderInfo.TargetSide, _colliderInfo.AtkCtrl, hitPlayer))
            {
                // _hitHistory maps OwnerID to the earliest time of the next hit. For example, a
                // hit at 10.0 s stores 10.5, so events before then return false.
                // realtimeSinceStartup ignores Time.timeScale.
                if (_hitHistory.ContainsKey(hitPlayer.OwnerID) && Time.realtimeSinceStartup > _hitHistory[hitPlayer.OwnerID])
                {
                    _hitHistory[hitPlayer.OwnerID] = Time.realtimeSinceStartup + _colliderInfo.CheckInterval;
                    return true;
                }
                else if (!_hitHistory.ContainsKey(hitPlayer.OwnerID))
                {
                    // A character's first contact always counts and starts its interval.
                    _hitHistory.Add(hitPlayer.OwnerID, Time.realtimeSinceStartup + _colliderInfo.CheckInterval);
                    return true;
                }
            }
            return false;
        }
        // Colliders on other layers are not throttled here and are accepted.
        return true;
    }

    protected override void OnHit(Collider other)
    {
        CharacterBaseCtrl otherCtl = other.GetComponent<CharacterBaseCtrl>();
        SkillEffect buff = new SkillEffect();
        buff.skillId = "1001";
        buff.effectType = SkillEffectType.SpeedUp;
        buff.buffTarget = SkillEffect.BuffTargetType.Atker;
        buff.effectInterval = -1;
        buff.effectTime = 1f;
        buff.effectDis = 0;
        buff.damageType = DamageType.Fixed;
        buff.effectValue = -0.3f;
        buff.buffProbability = 100;
        buff.FxName = "";
        buff.SuperpositionMax = 1;
        // The effect is a SpeedUp with a negative value of -0.3 for 1 second, handed to the
        // touched character's SkillEffectSelfCheck.
        otherCtl.SkillEffectSelfCheck(new List<SkillEffect>() { buff });
    }
}
