/*
 * Chooses and runs the behaviors of one AI-controlled character. Init loads AIData ids from an
 * AIConfig, wraps each in an AIBase, adds weapon, move-skill and wandering AIs depending on room
 * and level, and sorts them by descending priority. Each OnUpdate, ChooseAI may switch to a
 * higher-priority AI whose conditions and probability roll pass, and then the current AI is
 * ticked. When it finishes, priority drops to 0 so any AI can be picked next. Pause follows the
 * game mode state through a notification that Clear must release.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AI
{
    public class AIComponent : IComponent
    {
        /// <summary>
        /// While true, no new AI is chosen, but the current one keeps acting.
        /// </summary>
        public bool RotatingBody;
        private CharacterBaseCtrl _ctrl;
        private List<AIBase> _aiList;
        private float _chooseAINextTime;
        private float _chooseAIInterval = 1;
        /// <summary>
        /// Priority of the running AI; ChooseAI considers only AIs with a strictly higher priority.
        /// </summary>
        private int _priority;
        private AIBase _curAI;
        private bool _pause;
        /// <summary>
        /// Written by AIActionUseSkill in the lava guide room and read by ConditionReceiveGuideMsg.
        /// </summary>
        public int ReceiveGuideMsg;
        public AIBase CurAI
        {
            get
            {
                return _curAI;
            }
        }

        public bool Pause
        {
            get
            {
                return _pause;
            }
            set
            {
                _pause = value;
            }
        }

        public CharacterBaseCtrl Ctrl
        {
            get
            {
                return _ctrl;
            }
        }

        public void Init(CharacterBaseCtrl ctrl)
        {
            _ctrl = ctrl;
            // Higher levels reselect faster: level 3 gives 1.7 s, level 5 gives 0.5 s.
            _chooseAIInterval = 3.5f - ctrl.AiLevel * 0.6f;
            _pause = true;
            if (GameDataManager.GuideLevel < 2)
            {
                _pause = false;
            }
            else
            {
                _pause = true;
            }
            AIConfig config = null;
            // With no configured id, a config is picked and its ID is stored on the controller, so
            // later calls use the same config.
            if (_ctrl.AIConfigId != 0)
            {
                config = BaseRefDataSingleton<AIConfigList>.Instance.GetDataByID(_ctrl.AIConfigId);
            }
            else
            {
                config = BaseRefDataSingleton<AIConfigList>.Instance.GetConfig();
                _ctrl.AIConfigId = config.ID;
            }
            // AIIds is a '|'-separated list of integer ids; int.Parse throws on any token that is
            // not a number.
            var aiStr = config.AIIds.Split('|');
            List<int> aiList = new List<int>();
            for (int i = 0; i < aiStr.Length; i++)
            {
                aiList.Add(int.Parse(aiStr[i]));
            }
            InitAIData(aiList.ToArray());
           
            //开始游戏后AI才行动
            if (GameModeManager.Instance.GameMode.ModeState1 == GameModeBase.ModeState.Start)
            {
                _pause = false;
            }
            else
            {
                _pause = true;
            }
            // The subscription keeps _pause in step with later mode changes; Clear removes it.
            _ctrl.Notify.add<GameModeBase.ModeState>((ushort)ModeMsg.GameModeStateChange, GameModeStateChange);
        }

        void GameModeStateChange(GameModeBase.ModeState modeState)
        {
            if (modeState == GameModeBase.ModeState.Start)
            {
                _pause = false;
            }
            else
            {
                _pause = true;
            }
        }

        private void InitAIData(int[] aiList)
        {
            _aiList = new List<AIBase>();
            for (int i = 0, l = aiList.Length; i < l; i++)
            {
                AIData dt = BaseRefDataSingleton<AIDataList>.Instance.GetDataByID(aiList[i]);
                // Ids with no data are logged and skipped, so the list can be shorter than the
                // config.
                if (dt == null)
                {
                    Debug.LogError("ai id = " + aiList[i] + ",没有对应 AI");
                    continue;
                }
                if (GameDataManager.RoomType == RoomType.LavaGuide)
                {
                    //引导关卡放技能的AI要提前分配
                    if (dt.ActionType == (int)ActionType.UseSkill || dt.ActionType == (int)ActionType.UseMoveSkill)
                    {
                        //把技能放去放技能组件，加入CD
                        (_ctrl.SkillComponent as AISkillComponent).Skills.Add(dt.ActionParam1);
                    }
                }

                AIBase ai = new AIBase();

                ai.Init(this, dt);
                _aiList.Add(ai);
            }

            // Outside the lava guide room, weapon and move-skill AIs are appended and their skills
            // registered with the skill component. Inside it, only the configured skill AIs from
            // the loop above are registered.
            if(GameDataManager.RoomType != RoomType.LavaGuide)
            {
                AddWeaponSkill();
                //添加移动技能
                AddMoveSkill();
            }
            //添加移动AI
            if (_ctrl.AiLevel > 1)
            {
                // The move AI (id 3) gets probability clamp(AiLevel - 1, 3, 5) * 20: levels 2 to 4
                // give 60, level 5 gives 80, and level 6 and above give 100.
                AIData dt = BaseRefDataSingleton<AIDataList>.Instance.GetDataByID(3);
                dt.Probability = Mathf.Clamp(_ctrl.AiLevel - 1, 3, 5) * 20;
                AIBase ai = new AIBase();
                ai.Init(this, dt);
                _aiList.Add(ai);
            }
            //按优先级排序
            Sort();
        }

        /// <summary>
        /// 加入普攻的AI
        /// </summary>
        private void AddNormalSkillAI()
        {
            if (_ctrl.characterType == CharacterType.Player)
            {
                // SkillIDList[3] supplies the skill id. The entry is built in code with priority
                // 20 and requires the skill to be off cooldown and an enemy within 50 units. It
                // has a 60% chance per selection check and may interrupt any AI.
                var skill = (int)(_ctrl as PlayerCtrl).ppData.SkillIDList[3];
                AIData dt = new AIData();
                dt.Name = "普攻" + skill;
                dt.Priority = 20;
                dt.Conditional1 = (int)Condition.SkillCD;
                dt.Con1Param = skill + "|0";
                dt.Conditional2 = (int)Condition.FoundEnemy;
                dt.Con2Param = "50|1";
                dt.Probability = 60;
                dt.ActionType = (int)ActionType.UseSkill;
                dt.ActionParam1 = skill.ToString();
                dt.InterruptType = 0;
                dt.InterruptParam = "null";
                dt.InterruptActionType = -1;
                AIBase ai = new AIBase();
                ai.Init(this, dt);
                _aiList.Add(ai);
            }
        }

        /// <summary>
        /// 添加武器技能
        /// </summary>
        private void AddWeaponSkill()
        {
            if (_ctrl.characterType == CharacterType.Player)
            {
                WeaponData weapon = RefWeaponList.Instance.GetDataByID((int)_ctrl.ppData.WeaponId);
                // The weapon's skill id picks the AI entry, and the entry's ActionParam1 is
                // registered as a skill of the AI skill component.
                AIData dt = BaseRefDataSingleton<AIDataList>.Instance.GetSkillAIBySkillId(weapon.SkillId);
                AIBase ai = new AIBase();
                ai.Init(this, dt);
                _aiList.Add(ai);
                (_ctrl.SkillComponent as AISkillComponent).Skills.Add(dt.ActionParam1);
            }
        }

        private void AddMoveSkill()
        {
            if (_ctrl.characterType == CharacterType.Player)
            {
                RefHero heroData = RefHeroList.Instance.GetRefHeroByHeroId(_ctrl.ppData.HeroID);
                AIData ai = BaseRefDataSingleton<AIDataList>.Instance.GetSkillAIBySkillId(heroData.heroMoveSkill);
                AIBase aiBase = new AIBase();
                aiBase.Init(this, ai);
                // Move-skill probability is AiLevel * 20, for example 60 at level 3.
                aiBase.Data.Probability = _ctrl.AiLevel * 20;
                _aiList.Add(aiBase);
                (_ctrl.SkillComponent as AISkillComponent).Skills.Add(ai.ActionParam1);
            }
        }

        private void Sort()
        {
            // Bubble sort in descending priority. Equal priorities keep their relative order
            // because only strictly smaller ones are swapped.
            for (int r = 0; r < _aiList.Count - 1; r++)
            {
                for (int j = 0; j < _aiList.Count - r - 1; j++)
                {
                    if (_aiList[j].Data.Priority < _aiList[j + 1].Data.Priority)
                    {
                        var temp = _aiList[j];
                        _aiList[j] = _aiList[j + 1];
                        _aiList[j + 1] = temp;
                    }
                }
            }
        }

        //选择AI
        private void ChooseAI()
        {
            if (Time.time >= _chooseAINextTime)
            {
                // Candidates are tried from the highest priority down. The first whose conditions
                // pass and whose roll succeeds ends the scan, whether or not it replaces the
                // current AI.
                for (int i = 0, l = _aiList.Count; i < l; i++)
                {
                    AIBase ai = _aiList[i];
                    //跳过优先级不高于当前AI的
                    if (_priority >= ai.Data.Priority)
                    {
                        continue;
                    }

                    // rand is 1 to 100, so Probability 60 succeeds on 60 of 100 rolls and 100
                    // always succeeds.
                    int rand = UnityEngine.Random.Range(0, 100) + 1;
                    if (ai != null && ai.CheckCondition() && ai.Data.Probability >= rand)
                    {
                        // Switching is allowed when nothing runs, when the current AI is finished
                        // or its action can be interrupted, or when the candidate's
                        // InterruptActionType covers the current AI.
                        if (_curAI == null || _curAI.State == AiLogicState.Finished || _curAI.ActionPart.CanInterrupt() || ai.CanInterruptOtherAI(_curAI))
                        {
                            if (_curAI != null)
                            {
                                _curAI.Reset();
                            }
                            _curAI = ai;
                            _priority = _curAI.Data.Priority;
                            // The next selection is delayed only after a switch; otherwise
                            // ChooseAI checks again every tick.
                            _chooseAINextTime = Time.time + _chooseAIInterval;
                            _curAI.StartAI();
                        }
                        break;
                    }
                }
            }
        }

        public void OnUpdate()
        {
            if(_ctrl.TestAI)
            {
                return;
            }
            // Death or pause discards the current AI and resets priority, so selection starts
            // fresh when play resumes.
            if (_ctrl.HasDead || _pause)
            {
                if (_curAI != null)
                {
                    _curAI.Destroy();
                    _priority = 0;
                    _curAI = null;
                }
                return;
            }
            if (!RotatingBody)
            {
                ChooseAI();
            }
            if (_curAI != null)
            {
                _curAI.Action();
                if (_curAI.State == AiLogicState.Finished)
                {
                    // Finishing resets the AI, lets selection run on the very next tick, and drops
                    // priority to 0 so every AI is eligible.
                    _curAI.Reset();
                    _chooseAINextTime = Time.time;
                    _priority = 0;
                }
            }
        }

        public void Clear()
        {
            // Call this when the component is discarded, since Init's subscription keeps a
            // reference to GameModeStateChange.
            _ctrl.Notify.release<GameModeBase.ModeState>((ushort)ModeMsg.GameModeStateChange, GameModeStateChange);
        }
    }
}
