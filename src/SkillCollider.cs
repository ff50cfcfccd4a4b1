/*
 * Turns Unity trigger callbacks on a skill collider into hit broadcasts. Init must run before any
 * trigger fires. It copies the sub-skill's main skill id, its notifier and its hit-history
 * dictionary, so every collider of one sub-skill shares one per-target interval table. Each
 * trigger phase first passes a type and layer filter. OnHitPlayer then decides whether the contact
 * counts now, and OnHit shakes the camera for a local attacker and broadcasts HitBroadcast with
 * the collider and the contact point.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillCollider : MonoBehaviour
{
	public struct ColliderInfo
    {
        public CharacterBaseCtrl AtkCtrl;
        public OnTriggerType Type;
        public int[] HitLayers;
        public SkillTargetEnum TargetSide;
        public float CheckInterval;

        public ColliderInfo(CharacterBaseCtrl ctrl, OnTriggerType type, int[] hitLayers, SkillTargetEnum targetSide, float checkInterval)
        {
            this.AtkCtrl = ctrl;
            this.Type = type;
            this.HitLayers = hitLayers;
            this.TargetSide = targetSide;
            this.CheckInterval = checkInterval;
        }
    }

    /// <summary>
    /// The values are ordered for the &gt;= checks in the trigger handlers. An Enter collider
    /// reacts only on enter, a Stay collider on enter and stay, and an Exit collider on all three
    /// phases.
    /// </summary>
    public enum OnTriggerType
    {
         Enter = 1,
         Stay = 2,
         Exit = 3,
    };

    protected EventNotifyBase<ushort> _notify;

    [HideInInspector]
    protected ColliderInfo _colliderInfo;
    [HideInInspector]
    private CharacterBaseCtrl _lastHitPlayer;
    public CharacterBaseCtrl LastHitPlayer
    {
        get { return _lastHitPlayer; }
    }
    public Vector3 HitPlayerPos;

    public GameObject Root;

    [HideInInspector]
    public bool IsDart;

    protected string _mainSkillId;

    /// <summary>
    /// Keyed by the target's OwnerID. Each value is the realtime after which that target may be hit
    /// again. Init replaces this with the sub-skill's dictionary.
    /// </summary>
    protected Dictionary<string, float> _hitHistory = new Dictionary<string, float>();

    public void Init(SubSkillBase subSkill, ColliderInfo colliderInfo)
    {
        _mainSkillId = subSkill.MainSkillId;
        _notify = subSkill.Notify;
        _colliderInfo = colliderInfo;
        _hitHistory = subSkill.HitHistory;

        // Cleared on every Init, so LastHitPlayer only reports hits made since that Init.
        _lastHitPlayer = null;
    }

    protected virtual void OnTriggerEnter(Collider other)
    {
        if((int)_colliderInfo.Type >= (int)OnTriggerType.Enter&&FightTools.ContainsLayer(other.gameObject.layer,_colliderInfo.HitLayers))
        {
            if(OnHitPlayer(other))
            {
                OnHit(other);
            }
        }
    }

    protected virtual void OnTriggerStay(Collider other)
    {
        if ((int)_colliderInfo.Type >= (int)OnTriggerType.Stay&& FightTools.ContainsLayer(other.gameObject.layer, _colliderInfo.HitLayers))
        {
            if (OnHitPlayer(other))
            {
                OnHit(other);
            }
        }
    }

    protected virtual void OnTriggerExit(Collider other)
    {
        if ((int)_colliderInfo.Type >= (int)OnTriggerType.Exit&& FightTools.ContainsLayer(other.gameObject.layer, _colliderInfo.HitLayers))
        {
            if (OnHitPlayer(other))
            {
                OnHit(other);
            }
        }
    }

    /// <summary>
    /// Anything not on the player layer returns true with no interval check. A player counts only
    /// if it has a CharacterBaseCtrl on the target side, and only on first contact or after its
    /// stored time has passed. Each counted hit stores the next allowed time and LastHitPlayer.
    /// Example: with CheckInterval 0.5, a hit at 10.0 stores 10.5; a stay at 10.3 returns false,
    /// and one at 10.6 returns true and stores 11.1.
    /// </summary>
    protected virtual bool OnHitPlayer(Collider other)
    {
        CharacterBaseCtrl tempCtrl = null;
        if (other.gameObject.layer == LayerManager.LAYER_PLAYER)
        {
            tempCtrl = other.gameObject.GetComponent<CharacterBaseCtrl>();
            if (tempCtrl != null)
            {
				if (SkillTools.IsTargetByTargetEnum(_colliderInfo.TargetSide, _colliderInfo.AtkCtrl, tempCtrl))
              {
                  if (_hitHistory.ContainsKey(tempCtrl.OwnerID) && Time.realtimeSinceStartup > _hitHistory[tempCtrl.OwnerID])
                  {
                      _hitHistory[tempCtrl.OwnerID] = Time.realtimeSinceStartup + _colliderInfo.CheckInterval;
                      _lastHitPlayer = tempCtrl;
                      return true;
                  }
                  else if (!_hitHistory.ContainsKey(tempCtrl.OwnerID))
                  {
                      _hitHistory.Add(tempCtrl.OwnerID, Time.realtimeSinceStartup + _colliderInfo.CheckInterval);
                      _lastHitPlayer = tempCtrl;
                      return true;
                  }
              }
            }
        
            return false;
        }

        return true;
    }

    protected virtual void OnHit(Collider other)
    {
        // Uses the point on the other collider nearest to this object's position, and sends it
        // with the hit broadcast.
        Vector3 closetPoint = other.ClosestPoint(transform.position);

		// Shakes the camera only when the attacker is the local player, so hits made by other
		// players do not shake this view.
		if(_colliderInfo.AtkCtrl == PlayerCtrl.LocalPlayerInstance){
			FollowTarget.instance.AtkShake(_mainSkillId,FollowTarget.SkillShakeType.Hit);
		}

        _notify.broadcast<Collider,Vector3>((ushort)FightMsg.HitBroadcast, other, closetPoint);
    }
}
