/*
 * Actions whose Action method is written to be called repeatedly. Each subclass either finishes at
 * once, reissues work on a timer, or hands its Finish to AiMoveComponent.Move as the arrival
 * callback. Completion is reported by State becoming Finished, but GetScore and Saunter use Finish
 * only to reset their own retry flag. CanInterrupt tells the caller whether a condition may cut
 * the action short. Subclasses that need the param string split it with CommonFunction.ParseString
 * and use its first field.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AI
{
    /// <summary>
    /// AI行为基类
    /// </summary>
    public abstract class AIActionBase
    {
        /// <summary>
        /// Character being driven; every action reads its transform and issues moves, skills or
        /// RPCs through it.
        /// </summary>
        protected CharacterBaseCtrl _ctrl;
        /// <summary>
        /// 条件状态
        /// </summary>
        protected AiLogicState _state;

        /// <summary>
        /// 打断类型
        /// </summary>
        protected int _interruptType;
        /// <summary>
        /// 打断参数
        /// </summary>
        protected string _interruptParam;
        /// <summary>
        /// param is not stored here; subclasses that need it parse it in their own constructors.
        /// </summary>
        public AIActionBase(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam)
        {
            _ctrl = ctrl;
            _interruptType = interrupt;
            _interruptParam = interruptParam;
        }
        public AiLogicState State
        {
            get { return _state; }
        }

        public abstract void Action();

        public abstract void Finish();

        /// <summary>
        /// 能否被打断
        /// </summary>
        /// <returns></returns>
        public virtual bool CanInterrupt()
        {
            //只能被条件打断
            return _interruptType == 1;
        }
    }

    /// <summary>
    /// 说话表情
    /// </summary>
    public class AIActionExpression : AIActionBase
    {
        public AIActionExpression(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {

        }

        /// <summary>
        /// Starts at 0, so the first Action fires an expression immediately.
        /// </summary>
        float _cdTime;
        /// <summary>
        /// 行为活动
        /// </summary>
        public override void Action()
        {
            if (Time.time > _cdTime)
            {
                // Random.Range with int arguments excludes the upper bound, so the index covers
                // every list entry.
                int index = UnityEngine.Random.Range(0, BaseRefDataSingleton<RefExpressionList>.Instance.refList.Count);
                // Sent to all clients so every player sees the face icon named by the chosen
                // entry.
                _ctrl.photonView.RPC("RPC_FaceShow", Photon.Pun.RpcTarget.All, (int)IO.Operations.ExpressionType.Face, BaseRefDataSingleton<RefExpressionList>.Instance.refList[index].iconName);
                // State becomes Finished after one expression, while the cooldown below still
                // gates any further call.
                Finish();
                // The int overload gives a whole-number cooldown from 10 to 19 seconds.
                _cdTime = Time.time + UnityEngine.Random.Range(10, 20);
            }
        }

        public override void Finish()
        {
            _state = AiLogicState.Finished;
        }
    }

    /// <summary>
    /// 拿分行为
    /// </summary>
    public class AIActionGetScore : AIActionBase
    {
        /// <summary>
        /// Earliest time the next search may run; advanced by _intervalTime only when a bean was
        /// found.
        /// </summary>
        float _time;
        const float _intervalTime = 0.3f;
        /// <summary>
        /// False while a move is in flight; Finish, passed as the move callback, sets it back so
        /// searching resumes.
        /// </summary>
        bool _gotoNextPoint = true;

        public AIActionGetScore(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {
        }

        /// <summary>
        /// 行为活动
        /// </summary>
        public override void Action()
        {
            SearchPoint();
        }

        /// <summary>
        /// Picks the nearest bean on the ground plane by comparing the character's x and z with
        /// each bean's 2D position by squared distance. Starting dis at 10000 means only beans
        /// within 100 units can win; with none, nextpoint stays zero and no move is issued.
        /// </summary>
        void SearchPoint()
        {
            if (!_gotoNextPoint || Time.time < _time)
                return;
            Vector2 nextpoint = Vector2.zero;
            float dis = 10000;
            foreach (Vector2 pos in MyGameManager.Instance.AllBeansPosDic_public.Values)
            {
                float newdis = Vector2.SqrMagnitude(pos - new Vector2(_ctrl.transform.position.x, _ctrl.transform.position.z));
                if (dis > newdis)
                {
                    nextpoint = pos;
                    dis = newdis;
                }
            }
            if (nextpoint != Vector2.zero)
            {
                _time = Time.time + _intervalTime;
                UnityEngine.AI.NavMeshHit hit;
                // Snaps the bean to the NavMesh within 4 units using area mask 1; if that fails,
                // _gotoNextPoint stays true and the search retries after 0.3 s.
                if (UnityEngine.AI.NavMesh.SamplePosition(new Vector3(nextpoint.x, 0, nextpoint.y), out hit, 4, 1))
                {
                    _gotoNextPoint = false;
                    _ctrl.AiMoveComponent.Move(hit.position, 0, Finish);
                }
            }
        }

        /// <summary>
        /// Only re-arms searching; State is never set to Finished here, so this action does not
        /// report completion through State.
        /// </summary>
        public override void Finish()
        {
            _gotoNextPoint = true;
        }
    }

    /// <summary>
    /// 前往领地
    /// </summary>
    public class AIActionGoLand : AIActionBase
    {
        /// <summary>
        /// Null when the scene extension has no WarLockScene component; Action then finishes
        /// immediately.
        /// </summary>
        protected WarLockScene _warlockScene;
        /// <summary>
        /// Current target land; cleared by Finish or by a failed NavMesh sample, so the next Action
        /// searches again.
        /// </summary>
        protected LavaGround _curLand;

        public AIActionGoLand(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {
            _warlockScene = MyGameMgr_Extensions_Normal.instance.GetComponent<WarLockScene>();
        }

        public override void Action()
        {
            if (_warlockScene != null)
            {
                // Nothing happens while the target land stays Normal, so a move in progress is not
                // reissued each tick; if the land changes state, a new one is chosen.
                if (_curLand == null || _curLand.State != LavaState.Normal)
                {
                    SearchLand();
                    RunToDestination();
                }
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// Chooses the nearest Normal land by squared horizontal distance (y zeroed). The 9999
        /// start limits candidates to about 100 units. If none qualifies, Finish is called and
        /// _curLand stays null, so RunToDestination returns at once.
        /// </summary>
        protected virtual void SearchLand()
        {
            _curLand = null;
            float dis = 9999;
            int count = _warlockScene.DropAreaList.Count;
            for (int i = 0; i < count; i++)
            {
                if (_warlockScene.DropAreaList[i].State == LavaState.Normal)
                {
                    Vector3 diss = _warlockScene.DropAreaList[i].transform.position - _ctrl.transform.position;
                    diss.y = 0;
                    float d = Vector3.SqrMagnitude(diss);
                    if (d < dis)
                    {
                        dis = d;
                        _curLand = _warlockScene.DropAreaList[i];
                    }
                }
            }
            if (_curLand == null)
            {
                Finish();
            }
        }

        protected void RunToDestination()
        {
            if (_curLand == null)
                return;
            // When InUnsafeArea is false there is nothing to do, so the action finishes without
            // moving.
            if (!_ctrl.InUnsafeArea)
            {
                Finish();
                return;
            }
            // Hold marks the action busy while the move runs; Finish sets Finished on arrival.
            _state = AiLogicState.Hold;
            UnityEngine.AI.NavMeshHit hit;
            // A random offset of up to 2 units in x and z spreads characters over the land instead
            // of stacking them on one point. The sample keeps the character's current height and
            // searches within 2 units.
            float dx = UnityEngine.Random.Range(-2f, 2f);
            float dy = UnityEngine.Random.Range(-2f, 2f);
            if (UnityEngine.AI.NavMesh.SamplePosition(new Vector3(_curLand.Vec.position.x + dx, _ctrl.transform.position.y, _curLand.Vec.position.z + dy), out hit, 2f, 1))
            {
                _ctrl.AiMoveComponent.Move(hit.position, 0.5f, Finish);
            }
            else
            {
                // Clearing the target makes the next Action search again and try a new offset.
                _curLand = null;
            }
        }


        /// <summary>
        /// Also used as the move callback, so arriving clears the target and reports completion.
        /// </summary>
        public override void Finish()
        {
            _curLand = null;
            _state = AiLogicState.Finished;
        }
    }

    /// <summary>
    /// 前往真理之心指定地点行为，当前为花开
    /// </summary>
    public class AIActionGoToPos : AIActionBase
    {
        Vector3 _destination;
        /// <summary>
        /// Set once the move is issued so Action does not resend it; until sampling within 5 units
        /// succeeds, every Action tries again.
        /// </summary>
        bool _hasGo = false;

        public AIActionGoToPos(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {
            // Only the first field of param is used; ValueParseTool.ToVector converts it to the
            // destination.
            string[] param_Pos = CommonFunction.ParseString(param);
            _destination = ValueParseTool.ToVector(param_Pos[0]);
        }

        public override void Action()
        {
            if (!_hasGo)
                GoToDestination();
        }

        public void GoToDestination()
        {
            UnityEngine.AI.NavMeshHit hit;
            if (UnityEngine.AI.NavMesh.SamplePosition(_destination, out hit, 5f, 1))
            {
                _hasGo = true;
                _ctrl.AiMoveComponent.Move(hit.position, 0.5f, Finish);
            }
        }

        /// <summary>
        /// Runs on arrival. Besides finishing, it sets the guide extension to step 2, which
        /// requires GameModeManager.Instance.Extension to be a MyGameMgr_Extensions_LavaGuide.
        /// </summary>
        public override void Finish()
        {
            _state = AiLogicState.Finished;
            (GameModeManager.Instance.Extension as MyGameMgr_Extensions_LavaGuide).SetStep(2);

        }
    }

    /// <summary>
    /// 保存过程中，前往领地
    /// </summary>
    public class AIActionGoToSaveLand : AIActionGoLand
    {
        public AIActionGoToSaveLand(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {

        }

        /// <summary>
        /// Same per-tick flow as the base Action; what differs is the candidate list in SearchLand
        /// and the Finish below.
        /// </summary>
        public override void Action()
        {
            if (_warlockScene != null)
            {
                if (_curLand == null || _curLand.State != LavaState.Normal)
                {
                    SearchLand();
                    RunToDestination();
                }
            }
            else
            {
                Finish();
            }
        }

        protected override void SearchLand()
        {
            // Candidates come from the battle mode's reborn plan, falling back to the next save
            // plan when that is empty; the cast expects the current mode to be
            // GameMode_WarlockBattle.
            List<LavaGround> safeList = (GameModeManager.Instance.GameMode as GameMode_WarlockBattle).GetRebornPlan();
            if (safeList.Count == 0)
                safeList = (GameModeManager.Instance.GameMode as GameMode_WarlockBattle).GetNextSavePlan();
            // Same nearest-Normal selection as the base, limited to about 100 units.
            _curLand = null;
            float dis = 9999;
            int count = safeList.Count;
            for (int i = 0; i < count; i++)
            {
                if (safeList[i].State == LavaState.Normal)
                {
                    Vector3 diss = safeList[i].transform.position - _ctrl.transform.position;
                    diss.y = 0;
                    float d = Vector3.SqrMagnitude(diss);
                    if (d < dis)
                    {
                        dis = d;
                        _curLand = safeList[i];
                    }
                }
            }
            if (_curLand == null)
            {
                Finish();
            }
        }

        /// <summary>
        /// Unlike the base, this Finish keeps _curLand, so after arrival Action stays idle while
        /// that land remains Normal.
        /// </summary>
        public override void Finish()
        {
            _state = AiLogicState.Finished;
        }
    }
    /// <summary>
    /// 无行为
    /// </summary>
    public class AIActionNone : AIActionBase
    {
        /// <summary>
        /// Finishes in the constructor, so State is already Finished before the first Action call.
        /// </summary>
        public AIActionNone(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {
            Finish();
        }

        public override void Action()
        {

        }

        public override void Finish()
        {
            _state = AiLogicState.Finished;
        }
    }

    /// <summary>
    /// 布哨，待在指定位置行为
    /// </summary>
    public class AIActionStand : AIActionBase
    {
        public AIActionStand(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {
        }

        /// <summary>
        /// Stops any current movement and finishes in the same call, so the character stays where
        /// it is.
        /// </summary>
        public override void Action()
        {
            _ctrl.AiMoveComponent.Stop();
            Finish();
        }

        public override void Finish()
        {
            _state = AiLogicState.Finished;
        }
    }

    /// <summary>
    /// 溜达行为
    /// </summary>
    public class AIActionSaunter : AIActionBase
    {
        float _time;
        /// <summary>
        /// Wander radius from the first field of param; float.Parse throws if that field is not a
        /// number.
        /// </summary>
        float _radius;
        bool _gotoNextPoint = true;

        public AIActionSaunter(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {
            string[] param_Radius = CommonFunction.ParseString(param);
            _radius = float.Parse(param_Radius[0]);
        }

        /// <summary>
        /// 行为活动
        /// </summary>
        public override void Action()
        {
            GotoPoint();
        }

        void GotoPoint()
        {
            // A new destination is chosen whenever the timer expires, 0 to 2 s after the last
            // choice, whether or not the previous move arrived.
            if (Time.time > _time)
            {
                Vector3 dest = RandomNavmeshLocation();
                _ctrl.AiMoveComponent.Move(dest, 0, Finish);
                _time = UnityEngine.Random.Range(0, 2f) + Time.time;
                _gotoNextPoint = false;
            }
        }

        public Vector3 RandomNavmeshLocation()
        {
            Vector3 finalPosition = Vector3.zero;
            // In the two lava ranked room types the character wanders to a random Normal land;
            // elsewhere, or when no land is Normal, it picks a point around itself.
            if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight)
            {
                WarLockScene ws = MyGameMgr_Extensions_Normal.instance.GetComponent<WarLockScene>();
                int count = ws.DropAreaList.Count;
                List<LavaGround> safeList = new List<LavaGround>();
                for (int i = 0; i < count; i++)
                {
                    if (ws.DropAreaList[i].State == LavaState.Normal)
                    {
                        safeList.Add(ws.DropAreaList[i]);
                    }
                }
                if (safeList.Count > 0)
                {
                    LavaGround land = safeList[UnityEngine.Random.Range(0, safeList.Count)];
                    UnityEngine.AI.NavMeshHit hit;

                    // Samples at height 1.4 within 4 units; on failure finalPosition stays
                    // Vector3.zero and that is what is returned.
                    if (UnityEngine.AI.NavMesh.SamplePosition(new Vector3(land.Vec.position.x, 1.4f, land.Vec.position.z), out hit, 4, 1))
                    {
                        finalPosition = hit.position;
                    }
                }
                else
                {
                    finalPosition = Saunter();
                }
            }
            else
            {
                finalPosition = Saunter();
            }
            return finalPosition;
        }

        public override void Finish()
        {
            _gotoNextPoint = true;
        }

        /// <summary>
        /// 溜达
        /// </summary>
        /// <returns></returns>
        Vector3 Saunter()
        {
            Vector3 finalPosition = Vector3.zero;
            // A point in the unit sphere scaled by _radius and flattened to y 0 gives a horizontal
            // offset of at most _radius. The NavMesh search uses the same radius, and a failed
            // sample returns Vector3.zero.
            Vector3 randomDirection = UnityEngine.Random.insideUnitSphere * _radius;
            randomDirection.y = 0;
            randomDirection += _ctrl.transform.position;
            UnityEngine.AI.NavMeshHit hit;
            if (UnityEngine.AI.NavMesh.SamplePosition(randomDirection, out hit, _radius, 1))
            {
                finalPosition = hit.position;
            }
            return finalPosition;
        }

    }

    /// <summary>
    /// 主动使用移动技能行为
    /// </summary>
    public class AIActionUseMoveSkill : AIActionBase
    {
        WarLockScene _warlockScene;
        /// <summary>
        /// Skill id from the first field of param, used for the cooldown check.
        /// </summary>
        string _skillIdStr;
        /// <summary>
        /// 完成时间
        /// </summary>
        float _finishTime;
        RuneSkillData _runeSkillDt;

        public AIActionUseMoveSkill(CharacterBaseCtrl ctrl, string param, int interrupt, string interruptParam) : base(ctrl, param, interrupt, interruptParam)
        {
            _warlockScene = MyGameMgr_Extensions_Normal.instance.GetComponent<WarLockScene>();
            string[] param_skillIdAndLv = CommonFunction.ParseString(param);
            // Registers the rune skill data for that id with the skill parser; a null result makes
            // UseSkilltoLand do nothing.
            _runeSkillDt = SkillTrigger.ParseSkillTxt.Instance.AddRuneSkillData(param_skillIdAndLv[0]);
            _skillIdStr = param_skillIdAndLv[0];
        }

        /// <summary>
        /// Besides the interrupt type, the cast and its recovery time must also be over.
        /// </summary>
        public override bool CanInterrupt()
        {
            return base.CanInterrupt() && Time.time >= _finishTime;
        }

        /// <summary>
        /// 行为活动
        /// </summary>
        public override void Action()
        {
            // While the skill is cooling down, the action waits for _finishTime and then finishes
            // instead of casting again.
            if (_ctrl.SkillComponent.InSkillCD(_skillIdStr))
            {
                if (Time.time >= _finishTime)
                    Finish();
                return;
            }
            if (_warlockScene != null)
            {
                if (Time.time >= _finishTime)
                {
                    UseSkilltoLand();
                }
            }
            else
            {
                Finish();
            }
        }

        protected void UseSkilltoLand()
        {
            // Collects every Normal land and picks one at random; land stays null if none is
            // Normal.
            List<LavaGround> safeList = new List<LavaGround>();
            LavaGround land = null;
            int count = _warlockScene.DropAreaList.Count;
            for (int i = 0; i < count; i++)
            {
                if (_warlockScene.DropAreaList[i].State == LavaState.Normal)
                {
                    safeList.Add(_warlockScene.DropAreaList[i]);
                }
            }

            if (safeList.Count > 0)
            {
                int landindex = UnityEngine.Random.Range(0, safeList.Count);
                land = safeList[landindex];
            }

            if (_runeSkillDt != null)
            {
                Vector3 destPos = Vector3.zero;
                if (_runeSkillDt.SkillType == RuneSkillType.Special)
                {
                    // For special skills the target point is set here. Toward a land, the point is
                    // Distance units from the character along the direction to that land, not the
                    // land itself. With no land and no guide value 2, destPos stays Vector3.zero.
                    SpecialRuneData specialRuneData = _runeSkillDt.ActionData as SpecialRuneData;

                    // With guide value 2, the target is one unit to the right of the character
                    // model, flattened to y 0, instead of toward a land.
                    if (_ctrl.AiComponent.ReceiveGuideMsg == 2)
                    {
                        destPos = _ctrl.transform.position + _ctrl.characterAni.transform.right;
                        destPos.y = 0;
                    }
                    else if (land != null)
                    {
                        //提前结算
                        destPos = _ctrl.transform.position + (land.Vec.position - _ctrl.transform.position).normalized * _runeSkillDt.Distance;
                    }
                    //使用跳跃之后，AI进入Pause状态，故向前走之类的命令无效
                    if (specialRuneData.Type == (int)SpecialRuneType.Jump)
                    {
                        // Set before the skill is used below, so the AI is already paused when the
                        // jump starts.
                        _ctrl.AiComponent.Pause = true;
                    }
                }
                // The skill fires through the AIControlComponent, and its item goes on cooldown
                // right away, which the InSkillCD check in Action relies on.
                _ctrl.GetComponent<AIControlComponent>().UseSkill(_runeSkillDt.SkillId, null, destPos);

                // The finish time adds the effect delay, the skill duration and a random pause 0.3
                // s wide that shifts down with AiLevel. At AiLevel 2 the pause is Range(1.0, 1.3),
                // so higher levels act again sooner.
                _ctrl.SkillComponent.GetSkillItemBySkillId(_runeSkillDt.SkillId).GoToCD();
                //处理有前后摇时间
                _finishTime = Time.time + _runeSkillDt.RuneFxData.Delay + _runeSkillDt.GetDuration() + UnityEngine.Random.Range(1.4f - _ctrl.AiLevel * 0.2f, 1.7f - _ctrl.AiLevel * 0.2f);
            }
        }

        public override void Finish()
        {
            _state = AiLogicState.Finished;
        }
    }
}
