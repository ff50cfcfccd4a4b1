/*
 * A skill trigger that reacts to hit notification 103 by attaching a pooled effect above the
 * struck character's health display, then sends notification 106 with true and ends itself.
 * ParseParam reads the effect name from column 5 and subscribes to notification 103; End removes
 * that subscription.
 */
using UnityEngine;

namespace SkillTrigger
{
    /// <summary>
    /// UI视角
    /// </summary>
    public class SkillTrigger_SetUITab : SkillTriggerBase
    {
        protected GameObject _fx;
        protected string _fxName;


        public override void Start()
        {
            base.Start();
        }
        public override void End()
        {
            base.End();
            SubSkill.Notify.release<Collider, Vector3>(103, ReceiveHit);
        }

        public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
        {
            base.ParseParam(skillBase, strs, index);
            _fxName = strs[5].Trim();

            SubSkill.Notify.add<Collider, Vector3>(103, ReceiveHit);
        }

        protected virtual void ReceiveHit(Collider collider, Vector3 hitPoint)
        {
            // A collider without a CharacterBaseCtrl still sends the notification and ends the
            // trigger, just without the effect.
            CharacterBaseCtrl targetCtrl = collider.GetComponent<CharacterBaseCtrl>();
            if (targetCtrl != null)
            {
                _fx = GamePool.instance.GetGO(_fxName, true);
                _fx.transform.parent = targetCtrl.Hp.transform;
                // Parented to the health display so it follows it, placed 0.3 local units above
                // the display's origin.
                _fx.transform.localPosition = Vector3.up * 0.3f;
            }

            SubSkill.Notify.broadcast<bool>(106, true);
            End();
        }
    }
}
