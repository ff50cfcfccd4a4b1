/*
 * Drives one AI character through a single skill use: it picks a target, walks toward it on the
 * nav mesh, checks line of sight and reach, then fires the skill and waits out a randomized
 * recovery time before reporting Finished. Action is the per-tick entry, and SearchTarget,
 * FollowTarget and CheckHazard each run on their own timestamp (_searchTime, _followTime,
 * _raycastTime) compared with Time.time. SearchTarget sets _target, _range and _skillPressTime,
 * and CheckHazard reads them. The _finishTime set after firing gates both CanInterrupt and the
 * cooldown branch of Action.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

namespace AI
{
    public class AIActionUseSkill : AIActionBase
    {
        private string _skillIdStr;
        private float _searchTime;
        private float _followTime;
        private float _raycastTime;
        private CharacterBaseCtrl _target;
        private RuneSkillData _runeSkillDt;
        private float _finishTime;
        /// <summary>
        /// Seconds the character must have pressed, read through PlayerCtrl.TrullyPressTime, before
        /// a distant weapon skill is checked; zero for non-weapon skills.
        /// </summary>
        private float _skillPressTime;
        /// <summary>
        /// Maximum distance at which firing is allowed; it starts as the skill distance plus 3 and
        /// SearchTarget recomputes it for each new target.
        /// </summary>
        private float _range;

        public AIActionUseSkill(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam)
            : base(ctrl, param, interrupt, interruptParam)
        {
            // The first token of param is the skill id; any further tokens are not read here.
            var strs = CommonFunction.ParseString(param);
            _skillIdStr = strs[0];
            _runeSkillDt = SkillTrigger.ParseSkillTxt.Instance.AddRuneSkillData(_skillIdStr);
            _range = _runeSkillDt.Distance + 3f;
        }

        public override bool CanInterrupt()
        {
            // Holding this until _finishTime keeps the character from being switched to another AI
            // during the skill's delay, duration and recovery window.
            return base.CanInterrupt() && Time.time >= _finishTime;
        }

        public override void Action()
        {
            // CheckHazard forces the skill into cooldown right after firing, so this branch is
            // where the action waits. It finishes only once _finishTime has passed, and the early
            // return stops any new search or shot meanwhile.
            if (_ctrl.SkillComponent.InSkillCD(_skillIdStr))
            {
                if (Time.time >= _finishTime)
                {
                    Finish();
                }
                return;
            }

            if (_target != null)
            {
                // _followTime advances by 0.2 s only when a nav mesh point is found, so a failed
                // sample is retried on the next tick.
                if (Time.time > _followTime)
                {
                    FollowTarget();
                }

                if (Time.time > _raycastTime)
                {
                    // Within a squared distance of 2 (about 1.41 units) the shot is checked at
                    // once; farther away the check waits until the press time has built up past
                    // _skillPressTime.
                    if (_target != null && Vector3.SqrMagnitude(_ctrl.transform.position - _target.transform.position) < 2)
                    {
                        CheckHazard();
                    }
                    else if ((_ctrl as PlayerCtrl).TrullyPressTime > _skillPressTime)
                    {
                        CheckHazard();
                    }
                }
            }

            if (Time.time > _searchTime)
            {
                SearchTarget();
            }
        }

        private void SearchTarget()
        {
            // The re-search interval shrinks with AI level: level 3 searches every 1 s, level 6
            // every 0.5 s.
            _searchTime = Time.time + (3f / _ctrl.AiLevel);
            bool findHuman = false;
            float f = UnityEngine.Random.Range(0f, 1f);
            // Above level 3 the local player is preferred with chance (AiLevel - 3) * 0.2, for
            // example 0.4 at level 5. A line cast on layer 10 between the two must also be clear.
            if (_ctrl.AiLevel > 3)
            {
                if (((_ctrl.AiLevel - 3) * 0.2f) >= f)
                {
                    findHuman = true;
                }
            }
            else if (PlayerCtrl.LocalPlayerInstance.InLavaTime > 0)
            {
                if (((_ctrl.AiLevel - 3) * 0.2f) >= f)
                {
                    findHuman = true;
                }
            }

            if (findHuman && !Physics.Linecast(_ctrl.transform.position, PlayerCtrl.LocalPlayerInstance.transform.position, 1 << 10))
            {
                _target = PlayerCtrl.LocalPlayerInstance;
            }
            else
            {
                _target = SkillTools.GetSkillTarget(_ctrl, (SkillTargetEnum)_runeSkillDt.RuneFxData.SkillTarget, 200, true);
            }

            if (_target != null)
            {
                // For the local player, reach depends on the horizontal angle between the
                // direction to the target and the camera's right axis. Near that axis the reach is
                // 5 / |cos|, across it 12 / |sin|, and it is capped by the skill distance.
                // Example: at 30° it is 5 / 0.866 ≈ 5.77, at 60° it is 12 / 0.866 ≈ 13.86.
                if (_target == PlayerCtrl.LocalPlayerInstance)
                {
                    Vector3 vector3 = _target.transform.position - _ctrl.transform.position;
                    vector3.y = 0;
                    Vector3 f3 = Camera.main.transform.right;
                    f3.y = 0;

                    float angle = Vector3.Angle(vector3.normalized, f3);
                    if (angle < 45)
                    {
                        _range = Mathf.Min(Mathf.Abs((5) / Mathf.Cos(angle * Mathf.Deg2Rad)), _runeSkillDt.Distance);
                    }
                    else if (angle >= 45 && angle < 90)
                    {
                        _range = Mathf.Min(Mathf.Abs((12) / Mathf.Sin(angle * Mathf.Deg2Rad)), _runeSkillDt.Distance);
                    }
                    else if (angle > 90 && angle <= 135)
                    {
                        _range = Mathf.Min(Mathf.Abs((12) / Mathf.Sin(angle * Mathf.Deg2Rad)), _runeSkillDt.Distance);
                    }
                    else if (angle > 135 && angle <= 180)
                    {
                        _range = Mathf.Min(Mathf.Abs((5) / Mathf.Cos(angle * Mathf.Deg2Rad)), _runeSkillDt.Distance);
                    }
                }
                else
                {
                    _range = _runeSkillDt.Distance;
                }
                float dis = Vector3.Distance(_target.transform.position, _ctrl.transform.position);
                // Weapon skills are press skills. The hold time grows with distance, 0.35 s plus 1
                // s per 20 units, capped at 6.35 s, so a target 40 units away gives 2.35 s.
                bool isPressSkill = RefWeaponList.Instance.IsWeapon(_runeSkillDt.SkillId);
                if (isPressSkill)
                {
                    _skillPressTime = Mathf.Min(6.35f, 0.35f + dis / 20f);
                }
                else
                {
                    _skillPressTime = 0;
                }
            }
            else
            {
                // With no target the action ends, and zeroing _finishTime lets the time check in
                // CanInterrupt pass at once.
                Finish();
                _finishTime = 0;
            }
        }

        private void FollowTarget()
        {
            // A dead target is dropped so the next search can choose another.
            if (_target.HasDead)
            {
                _target = null;
                return;
            }
            NavMeshHit navMeshHit = new NavMeshHit();

            if (_target != null && !_target.HasDead)
            {
                // The target's position is sampled on the nav mesh at height 1.4 within 4 units.
                // The move uses stop distance 0 and no callback.
                if (NavMesh.SamplePosition(new Vector3(_target.transform.position.x, 1.4f, _target.transform.position.z), out navMeshHit, 4, 1))
                {
                    _ctrl.AiMoveComponent.Move(navMeshHit.position, 0, null);
                    _followTime = Time.time + 0.2f;
                }
            }
        }

        private void CheckHazard()
        {
            if (_target == null)
            {
                return;
            }

            // When the character cannot attack, the next check is postponed by 0.4 s instead of
            // running every tick.
            if (!_ctrl.CanAttack)
            {
                 _raycastTime = Time.time + 0.4f;
                return;
            }

            bool canUse = true;
            // Firing is blocked if a ray toward the target hits layer 10 or 13. It is also blocked
            // if the target is beyond _range stretched by 20% per second of press time: with
            // _range 10 and 1 s pressed, the limit is 12.
            if (_ctrl != _target)
            {
                var dis = Vector3.Magnitude(_ctrl.transform.position - _target.transform.position);
                var dir = (_target.transform.position - _ctrl.transform.position).normalized;
                if (Physics.Raycast(new Ray(_ctrl.transform.position, dir), dis, (1 << 13) | (1 << 10)))
                {
                    canUse = false;
                }
                else if (dis > _range * (1 + (_ctrl as PlayerCtrl).TrullyPressTime * 0.2f))
                {
                    canUse = false;
                }
            }

            if (canUse && _runeSkillDt != null)
            {
                // Vector3.zero is passed instead of a position for area type 1, Ball skills, and
                // Special skills whose pointer type is not 2, so those skills get no target point.
                Vector3 targetPostion = _target.transform.position;
                if (_runeSkillDt.SkillType == RuneSkillType.Area)
                {
                    //判断特效类型，如果是盟珠，则不瞄准目标
                    if ((_runeSkillDt.ActionData as AreaRune).AreaType == 1)
                    {
                        targetPostion = Vector3.zero;
                    }
                }
                else if (_runeSkillDt.SkillType == RuneSkillType.Special)
                {
                    SpecialRuneData srd = _runeSkillDt.ActionData as SpecialRuneData;
                    if (srd.PointerType == 2)//瞄准目标
                    {
                        targetPostion = _target.transform.position;
                    }
                    else
                    {
                        targetPostion = Vector3.zero;
                    }
                    if (srd.Type == 2)//如果是吸引碎片，则等待一定时间，不走动
                    {
                        // For Special type 2 the AI component is paused, and following is held off
                        // for the skill's delay plus its duration plus a random margin.
                        _followTime = Time.time + _runeSkillDt.RuneFxData.Delay + _runeSkillDt.GetDuration() + UnityEngine.Random.Range(1.4f - _ctrl.AiLevel * 0.2f, 1.7f - _ctrl.AiLevel * 0.2f);
                        _ctrl.AiComponent.Pause = true;
                    }
                }
                else if (_runeSkillDt.SkillType == RuneSkillType.Ball)
                {
                    targetPostion = Vector3.zero;
                }
                // Nothing is fired until AISkillComponent reports ReadyFire; otherwise the check
                // repeats on a later tick.
                bool fired = (_ctrl.SkillComponent as AISkillComponent).ReadyFire;
                if (fired)
                {
                    _ctrl.GetComponent<AIControlComponent>().UseSkill(_runeSkillDt.SkillId, _target, targetPostion);
                    //防止AI在一个AI的持续时间里连续使用技能
                    _ctrl.SkillComponent.GetSkillItemBySkillId(_runeSkillDt.SkillId).GoToCD(true);
                    // The recovery margin is random in [1.4 - 0.2 * AiLevel, 1.7 - 0.2 * AiLevel].
                    // At level 3 that adds 0.8 to 1.1 s to the delay and duration.
                    _finishTime = Time.time + _runeSkillDt.RuneFxData.Delay + _runeSkillDt.GetDuration() + UnityEngine.Random.Range(1.4f - _ctrl.AiLevel * 0.2f, 1.7f - _ctrl.AiLevel * 0.2f);
                }

                // In the lava guide room, a shot sets the local player's ReceiveGuideMsg to 4,
                // which ConditionReceiveGuideMsg instances compare with their configured number.
                // The action then ends at once instead of waiting out _finishTime.
                if (fired && GameDataManager.RoomType == RoomType.LavaGuide)
                {
                    PlayerCtrl.LocalPlayerInstance.AiComponent.ReceiveGuideMsg = 4;
                    Finish();
                }
            }
        }

        public override void Finish()
        {
            // Only the state changes; the timers and the target keep their values.
            _state = AiLogicState.Finished;
        }
    }
}
