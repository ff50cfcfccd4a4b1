/*
 * Asks for a cooldown refresh, but only when the owner is the local player instance. It broadcasts
 * a RefreshCd message whose scope string ("all", "cur" or "other") follows the effect type, with
 * the buff value as payload.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>刷新全部技能冷却时间</summary>
    public class BuffRefreshCD : BuffBase
    {
        public override void StartLogic()
        {
            base.StartLogic();
            if (PlayerCtrl.LocalPlayerInstance != null && _owner == PlayerCtrl.LocalPlayerInstance)
            {
                var value = _buffValue;
                // Effect types other than the three handled here send nothing.
                if (_info.effectType == SkillEffectType.RefreshCd)
                {
                    PlayerCtrl.LocalPlayerInstance.Notify.broadcast(((ushort)FightMsg.RefreshCd), ("all"), value);
                }
                else if (_info.effectType == SkillEffectType.RefreshCurCd)
                {
                    PlayerCtrl.LocalPlayerInstance.Notify.broadcast(((ushort)FightMsg.RefreshCd), ("cur"), value);
                }
                else if (_info.effectType == SkillEffectType.RefreshOtherSkillCd)
                {
                    PlayerCtrl.LocalPlayerInstance.Notify.broadcast(((ushort)FightMsg.RefreshCd), ("other"), value);
                }
            }
        }
    }
}
