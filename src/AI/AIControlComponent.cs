/*
 * Lets an AI-driven character cast skills. UseSkill finds the skill in the AI skill component
 * given through SetSkillComponent, starts its cooldown and launches RotateBody. RotateBody turns
 * the character model toward the target or aim point, waits a frame, then sets movement and attack
 * flags that timers later clear. It then sends the cast to every client by RPC. _continueSkill is
 * shared by UseSkill, RotateBody and a timer: while a locking skill is running it is true, and
 * UseSkill ignores new casts.
 */
using AI;
using Photon.Pun;
using System.Collections;
using UnityEngine;

namespace AI
{
    public class AIControlComponent : MonoBehaviour
    {
        /// <summary>
        /// Filled in Awake from the same GameObject; ReadyFire and RotateBody cast it to
        /// PlayerCtrl, so they need that subtype.
        /// </summary>
        private CharacterBaseCtrl playerCtrl;
        private AISkillComponent _aiSkillComp;
        /// <summary>
        /// Set true by RotateBody when a locking skill has a positive continue duration, and set
        /// back to false by a timer after that duration.
        /// </summary>
        private bool _continueSkill = false;

        void Awake()
        {
            playerCtrl = GetComponent<CharacterBaseCtrl>();
            if (playerCtrl == null)
            {
                DebugGame.LogError("技能组件未获得玩家控制器");
                return;
            }
        }

        /// <summary>
        /// Must be called before UseSkill, which reads _aiSkillComp without a null check.
        /// </summary>
        public void SetSkillComponent(AISkillComponent component)
        {
            _aiSkillComp = component;
        }

        void Start()
        {
            
        }

        /// <summary>
        /// target may be null, in which case AimPos sets the facing. If target is the caster
        /// itself, the facing becomes Quaternion.identity.
        /// </summary>
        public void UseSkill(string skillId, CharacterBaseCtrl target, Vector3 AimPos)
        {
            var skillEntity = _aiSkillComp.GetSkillItemBySkillId(skillId) as SkillEntity;
            if (skillEntity == null || skillEntity.IsInCD())
            {
                return;
            }
            // The cooldown starts before the CanAttack and _continueSkill checks, so a cast
            // blocked by those checks still uses up its cooldown.
            skillEntity.GoToCD();

            if (playerCtrl.CanAttack == false || _continueSkill == true)
                return;

            playerCtrl.BreakIfInvisible();

            if (skillEntity == playerCtrl.SkillComponent.ActiveSkills[1] && playerCtrl.SkillComponent.SkillEntityCharge.SkillMain != null)
            {
                
            }

            try
            {
                StartCoroutine(RotateBody(AimPos, target, skillEntity));
            }
            catch
            {
                DebugGame.Log("exception");
            }


        }

        /// <summary>
        /// Sends the charge-skill RPC to all clients with the model's current yaw, an Enemy target
        /// and the press time; the argument order must match the RPC method's parameters.
        /// </summary>
        public void ReadyFire()
        {
            float pressTime = (playerCtrl as PlayerCtrl).TrullyPressTime;
            object[] args = new object[]
              {
                    Vector3.zero,
                    Vector3.up * this.playerCtrl.characterAni.transform.eulerAngles.y,
                    "0",
                    SkillTargetEnum.Enemy,
                    pressTime
              };
            (playerCtrl as PlayerCtrl).ActiveCastFx(false);
            playerCtrl.NetSync.SendRpcToServer("RPC_UseChargeSkill", RpcTarget.All, args);
        }

        /// <summary>
        /// Aims only in the horizontal plane because y is zeroed. With the caster at (0,0,0) and
        /// the aim point at (3,5,4), dir becomes (3,0,4), normalized (0.6,0,0.8).
        /// </summary>
        IEnumerator RotateBody(Vector3 pos, CharacterBaseCtrl target, SkillEntity RuneSkill)
        {

            // The press time is read before the one-frame yield, so the value at the moment of the
            // cast is the one sent.
            float pressTime = (playerCtrl as PlayerCtrl).TrullyPressTime;
            Quaternion forward = Quaternion.identity;
            if (target == null)
            {
                Vector3 dir = pos - playerCtrl.transform.position;
                dir.y = 0;
                forward = Quaternion.LookRotation(dir.normalized);
            }
            else if (playerCtrl != target)
            {
                Vector3 dir = target.transform.position - playerCtrl.transform.position;
                dir.y = 0;
                forward = Quaternion.LookRotation(dir.normalized);
            }
            playerCtrl.characterAni.transform.rotation = forward;
            // Waits one frame after the rotation is set before the flags and the RPC are handled.
            yield return 1;
            float time = RuneSkill.RuneskillData.GetMoveButRotateTime();
            if (RuneSkill.RuneskillData.LockSkill())
            {
                float continueDuration = RuneSkill.RuneskillData.GetContinueDuration();
                if (continueDuration > 0)
                {
                    // The timer takes milliseconds; a continue duration of 1.5 s gives 1500.
                    TimerSystem.Inst.AddTimer((int)(continueDuration * 1000), new Callback(() =>
                    {

                        _continueSkill = false;
                    }));
                    _continueSkill = true;
                }
            }

            // A positive move-but-rotate time lets the character keep moving for that long without
            // the attack flag. Otherwise isAttack stays true for Delay + 1 seconds, so Delay 0.5
            // gives 1500 ms.
            if (time > 0)
            {
                playerCtrl.canMoveButRotate = true;
                playerCtrl.isAttack = false;
                TimerSystem.Inst.AddTimer((int)(time * 1000), new Callback(() =>
                {
                    playerCtrl.canMoveButRotate = false;
                }));
            }
            else
            {
                playerCtrl.isAttack = true;
                playerCtrl.canMoveButRotate = false;
                TimerSystem.Inst.AddTimer((int)((RuneSkill.RuneskillData.RuneFxData.Delay + 1) * 1000), new Callback(() =>
                {
                    playerCtrl.isAttack = false;
                }));
            }

            // Argument order is the RPC_UseSkill parameter order; the step is sent as SkillStep +
            // 1.
            object[] SkillUseData = new object[]
              {
                    RuneSkill.RuneskillData.SkillId,
                    Vector3.zero,
                    Vector3.up * forward.eulerAngles.y,
                    "0",
                    (SkillTargetEnum)RuneSkill.RuneskillData.RuneFxData. SkillTarget,
                    RuneSkill.SkillStep+1,
                    pressTime,
              };
            (playerCtrl as PlayerCtrl).ActiveCastFx(false);
            if ((playerCtrl as PlayerCtrl).characterAni != null)
            {
                (playerCtrl as PlayerCtrl).characterAni.SetInteger("SkillNum", 0);
            }

            // Only the skill in active slot 0 clears the AI component's ReadyFire flag and reports
            // the charge as successful.
            if(RuneSkill == playerCtrl.SkillComponent.ActiveSkills[0])
            {
                (playerCtrl.SkillComponent as AISkillComponent).ReadyFire = false;
                playerCtrl.SkillComponent.SkillEntityCharge.SkillSuccess();
            }
            // After the RPC, the press time is reset to its initial value for the next cast.
            playerCtrl.NetSync.SendRpcToServer("RPC_UseSkill", RpcTarget.All, SkillUseData);
            (playerCtrl as PlayerCtrl).PressTime = (playerCtrl as PlayerCtrl).InitPressTime;
        }
    }
}
