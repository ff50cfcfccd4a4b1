/*
 * Reacts to hits for a lightning dash according to what was struck. A character hit deals damage
 * on the master client and then broadcasts HitSet. Any other collider broadcasts SkillFinish with
 * false. No hit count is kept, and SkillFinish with true is never sent from here. Timer recycling
 * is skipped when the effect has an FxDuration with a positive DestroyTime.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 雷电突进
    /// </summary>
    public class SkillTrigger_Hit_LightningSprint : SkillTrigger_Hit
    {
        protected override void ReceiveHit(Collider collider, Vector3 hitPoint)
        {
            CharacterBaseCtrl hiter = collider.GetComponent<CharacterBaseCtrl>();
            Vector3 pos = Vector3.zero;
            if (PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl || hiter == PlayerCtrl.LocalPlayerInstance)
            {
                PlayHitSound(hitPoint);
            }
            GameObject hitFx = CreateHitFx();
            if (hiter != null)
            {
                if (hitFx != null)
                {
                    hitFx.transform.position = hiter.transform.position;
                }

                if (PhotonNetwork.IsMasterClient)
                {
                    var effects = new List<SkillEffect>();
                    for (int i = 0, count = _buffList.Length; i < count; i++)
                    {
                        var buff = _buffList[i];
                        // A buffProbability of 100 always passes, since the roll never exceeds 99.
                        if (buff != null && buff.buffProbability > UnityEngine.Random.Range(0, 100))
                        {
                            BuffSet(buff);
                            effects.Add(buff);
                        }
                    }
                    hiter.RuneSkillId = SubSkill.MainSkillId;
                    int needLvl = 1;
                    if (SubSkill.MainSkillId.Length >= 8)
                    {
                        needLvl = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
                    hiter.OnDamage((int)FightTools.GetDamage(_damageType, SubSkill.Ctrl, hiter, _damage), SubSkill.Ctrl.OwnerID, effects, needLvl, SubSkill.Ctrl.transform, _thrust);
                }
                pos = hiter.transform.position;
                // HitSet carries no arguments and is sent on every client that receives the hit,
                // not only the master.
                SubSkill.Notify.broadcast((ushort)FightMsg.HitSet);
            }
            else
            {
                if (hitFx != null)
                {
                    hitFx.transform.position = hitPoint;
                }
                // An NPC-tagged collider without CharacterBaseCtrl lands here too, so it ends the
                // skill with false while its hit box is still notified below.
                SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
            }
            if (hitFx != null)
            {
                FxDuration fxDuration = hitFx.GetComponent<FxDuration>();
                // Effects with a positive DestroyTime get no recycle timer from this method.
                if (fxDuration == null || fxDuration.DestroyTime <= 0)
                {
                    TimerSystem.Inst.AddTimer(300, delegate
                    {
                        GamePool.instance.RecycleGO(hitFx.name, hitFx.transform);
                    });
                }
            }
            if (collider.CompareTag("NPC") && PhotonNetwork.IsMasterClient)
            {
                SceneItem_HitBox sceneItem_HitBox = collider.GetComponent<SceneItem_HitBox>();
                sceneItem_HitBox.OnHit(SubSkill.Ctrl.OwnerID);
            }
        }
    }
}
