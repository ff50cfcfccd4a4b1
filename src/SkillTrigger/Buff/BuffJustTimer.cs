/*
 * Turns a timed effect type into per-owner state counters and has no per-tick behaviour of its
 * own. StartLogic raises the playerStateNum slot that matches _info.effectType and runs side
 * effects for a few types, and Finish lowers the same slot. Both then call Base_RefreshState so
 * that the owner reacts to the new counts. Most types are counted, so overlapping buffs of one
 * type keep the state on until the last of them finishes; Shield, Jump and Honor are flags set to
 * 1 and cleared to 0. Interrupt also pushes a state change over the network for Invisible and
 * Vacuum.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary> 该类效果没有真实效果,Buff效果是由生成Buff时决定 </summary>
    public class BuffJustTimer : BuffBase
    {
        public override void StartLogic()
        {
            // A type with no case here leaves every counter untouched, but the state refresh and
            // the base start still run.
            switch (_info.effectType)
            {
                case SkillEffectType.Invisible:
                    // Counted up so that overlapping Invisible buffs keep the state on until each
                    // of them has finished.
                    _owner.playerStateNum[(int) PlayerState.Invisible]++;
                    break;
                case SkillEffectType.Shield:
                    // Set rather than incremented: a second Shield adds no count, and the first
                    // Shield to finish clears it for both.
                    _owner.playerStateNum[((int) PlayerState.Shield)] = 1;
                    break;
                case SkillEffectType.Vacuum:
                    _owner.playerStateNum[(int) PlayerState.Vacuum]++;
                    break;
                case SkillEffectType.Freeze:
                    _owner.playerStateNum[(int) PlayerState.Freeze]++;
                    break;
                case SkillEffectType.Reflect:
                    _owner.playerStateNum[(int) PlayerState.Reflect]++;
                    break;
                case SkillEffectType.SuperReflect:
                    // The owner's reflection skill list is emptied before the SuperReflect count
                    // goes up.
                    _owner.ReflectionSkills.Clear();
                    _owner.playerStateNum[(int) PlayerState.SuperReflect]++;
                    break;
                case SkillEffectType.STOP:
                    _owner.playerStateNum[(int) PlayerState.STOP]++;
                    break;
                case SkillEffectType.Invincible:
                    _owner.playerStateNum[(int) PlayerState.Invincible]++;
                    break;
                case SkillEffectType.Athanasy:
                    _owner.playerStateNum[(int) PlayerState.Athanasy]++;
                    break;
                case SkillEffectType.Imprison:
                    _owner.playerStateNum[(int) PlayerState.Imprison]++;
                    break;
                case SkillEffectType.ImmuneDeBuff:
                    _owner.playerStateNum[((int) PlayerState.ImmuneDeBuff)]++;
                    break;
                case SkillEffectType.Jump:
                    _owner.playerStateNum[(int) PlayerState.Jump] = 1;
                    // Collisions between objects on the player layer are switched off for the
                    // whole physics world, not only for this owner; Finish switches them back on.
                    Physics.IgnoreLayerCollision(LayerManager.LAYER_PLAYER, LayerManager.LAYER_PLAYER, true);
                    break;
                case SkillEffectType.Honor:
                    _owner.playerStateNum[(int) PlayerState.Honor] = 1;
                    break;
                case SkillEffectType.Silent:
                    _owner.playerStateNum[((int) PlayerState.Silent)]++;
                    // Stops any continuing skill the owner is running as the silence begins.
                    _owner.Base_ContinueSkillStop();
                    // Rune skill buttons are disabled only on the local, non-robot owner's client,
                    // and only if they are not already silenced. A second Silent therefore adds a
                    // count without disabling the buttons again.
                    if (!_owner.isRobot && _owner.photonView.IsMine && !PlayerButtonEventReg.instance.inSilence)
                    {
                        DebugGame.Log("被敌人命中...沉默中...", DebugColor.Yellow);
                        PlayerButtonEventReg.instance.SilenceAllRuneSkill(true);
                    }

                    break;
                case SkillEffectType.HideSkin:
                    _owner.playerStateNum[((int)PlayerState.HideSkin)]++;
                    break;
                case SkillEffectType.Stun: //眩晕
                    _owner.playerStateNum[((int) PlayerState.Stun)]++;
                    break;
            }

            // The state is refreshed after the counter change, so the owner already reflects the
            // new count when base.StartLogic runs.
            _owner.Base_RefreshState();
            base.StartLogic();
        }


        public override void Finish()
        {
            // Each counted state is lowered only while it is above zero, so a Finish without a
            // matching start cannot push a counter negative.
            switch (_info.effectType)
            {
                case SkillEffectType.Invisible:
                    if (_owner.playerStateNum[(int) PlayerState.Invisible] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.Invisible]--;
                    }

                    break;
                case SkillEffectType.Shield:
                    _owner.playerStateNum[((int) PlayerState.Shield)] = 0;
                    break;
                case SkillEffectType.Vacuum:
                    if (_owner.playerStateNum[(int) PlayerState.Vacuum] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.Vacuum]--;
                    }

                    break;
                case SkillEffectType.Freeze:
                    if (_owner.playerStateNum[(int) PlayerState.Freeze] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.Freeze]--;
                    }

                    break;
                case SkillEffectType.Reflect:
                    if (_owner.playerStateNum[(int) PlayerState.Reflect] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.Reflect]--;
                    }

                    break;
                case SkillEffectType.SuperReflect:
                    if (_owner.playerStateNum[(int) PlayerState.SuperReflect] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.SuperReflect]--;
                    }

                    break;
                case SkillEffectType.STOP:
                    if (_owner.playerStateNum[(int) PlayerState.STOP] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.STOP]--;
                    }

                    break;
                case SkillEffectType.Invincible:
                    if (_owner.playerStateNum[(int) PlayerState.Invincible] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.Invincible]--;
                    }

                    break;
                case SkillEffectType.Athanasy:
                    if (_owner.playerStateNum[(int) PlayerState.Athanasy] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.Athanasy]--;
                    }

                    break;
                case SkillEffectType.Imprison:
                    if (_owner.playerStateNum[(int) PlayerState.Imprison] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.Imprison]--;
                    }

                    break;
                case SkillEffectType.Honor:
                    if (_owner.playerStateNum[(int) PlayerState.Honor] > 0)
                    {
                        // Honor is a flag, so it is cleared to 0 rather than decremented.
                        _owner.playerStateNum[(int) PlayerState.Honor] = 0;
                    }

                    break;
                case SkillEffectType.ImmuneDeBuff:
                    if (_owner.playerStateNum[(int) PlayerState.ImmuneDeBuff] > 0)
                    {
                        _owner.playerStateNum[(int) PlayerState.ImmuneDeBuff]--;
                    }

                    break;
                case SkillEffectType.Jump:
                    // Re-enables player-layer collisions for the whole world as soon as any Jump
                    // buff finishes.
                    _owner.playerStateNum[(int) PlayerState.Jump] = 0;
                    Physics.IgnoreLayerCollision(LayerManager.LAYER_PLAYER, LayerManager.LAYER_PLAYER, false);
                    break;
                case SkillEffectType.Silent:

                    if (_owner.playerStateNum[(int) PlayerState.Silent] > 0)
                        _owner.playerStateNum[(int) PlayerState.Silent]--;
                    // The buttons are restored only when the last Silent count is gone, only on
                    // the local non-robot owner's client, and only if they are currently silenced.
                    if (_owner.playerStateNum[((int) PlayerState.Silent)] == 0 && !_owner.isRobot &&
                        _owner.photonView.IsMine && PlayerButtonEventReg.instance.inSilence)
                    {
                        DebugGame.Log("<Color=Yellow>沉默结束...</Color>");
                        PlayerButtonEventReg.instance.SilenceAllRuneSkill(false);
                    }

                    break;
                case SkillEffectType.HideSkin:
                    if(_owner.playerStateNum[(int)PlayerState.HideSkin] > 0)
                        _owner.playerStateNum[((int)PlayerState.HideSkin)]--;
                    break;

                case SkillEffectType.Stun: //眩晕
                    if (_owner.playerStateNum[(int)PlayerState.Stun] > 0)
                        _owner.playerStateNum[((int)PlayerState.Stun)]--;
                    break;
            }

            _owner.Base_RefreshState();
            base.Finish();
        }


        public override void Interrupt()
        {
            // Two rows are passed to Base_RPC_ChangeTargetState. The first is a fixed pair, and
            // the second pairs the state slot with 0.
            var _datas = new int[2][];
            switch (_info.effectType)
            {
                case SkillEffectType.Invisible:
                    // Only the master client sends the change, to all clients, so it goes out once
                    // and not once per client.
                    if (Photon.Pun.PhotonNetwork.IsMasterClient)
                    {
                        _datas[0] = new[] {0, 1};
                        _datas[1] = new[] {(int) PlayerState.Invisible, 0};
                        _owner.Base_RPC_ChangeTargetState(Photon.Pun.RpcTarget.All, _datas);
                    }

                    break;
                case SkillEffectType.Vacuum:
                    if (Photon.Pun.PhotonNetwork.IsMasterClient)
                    {
                        _datas[0] = new[] {0, 1};
                        _datas[1] = new[] {(int) PlayerState.Vacuum, 0};
                        _owner.Base_RPC_ChangeTargetState(Photon.Pun.RpcTarget.All, _datas);
                    }

                    break;
            }

            // Other effect types, and every non-master client, only run the base interrupt.
            base.Interrupt();
        }
    }
}
