/*
 * Builds skill runtime objects from configuration. GetTrigger maps a trigger name to a trigger
 * class and lets that class parse its own parameters, and GetCondition maps a numeric first
 * parameter to a condition class. CreateBuff maps a skill effect type to a buff class for a
 * character. Before building a buff it keeps rules between buffs: it refuses debuffs on an immune
 * character and removes conflicting displacement or sprint buffs so the new one replaces them.
 * Each method returns null when the type has no case, and only a non-null result gets its
 * parameters parsed or Init applied.
 */
using UnityEngine;
using SkillTrigger.Buff;

namespace SkillTrigger
{
    /// <summary>
    /// 技能帮助类
    /// 为技能生成技能触发器
    /// 为技能状态生成状态数据
    /// 
    /// </summary>
    public class SkillHelper
    {
        public const int ParamCount = 5;        //一个SkillTrigger最多5个参数

        public static SkillTriggerBase GetTrigger(SubSkillBase skillBase, string triggerStr, string[] parameters, int index)
        {
            SkillTriggerBase result = null;
            // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not a
            // TriggerType member, and that exception is not caught here. A valid member without a
            // case falls to default, and null is returned.
            switch ((TriggerType)System.Enum.Parse(typeof(TriggerType), triggerStr))
            {
                //播放技能释放特效
                case TriggerType.PlayStartFx: result = new SkillTrigger_PlayFx(); break;
                //播放技能释放特效 根据跟随目标朝向确定方向
                case TriggerType.PlayStartFx_CustomDir: result = new SkillTrigger_PlayFx_CustomDir(); break;
                //播放某个动作|
                case TriggerType.PlayAnimation: result = new SkillTrigger_PlayAnimation(); break;
                //处理声音
                case TriggerType.PlaySound: result = new SkillTrigger_PlaySound(); break;
                //播放攻击时特效
                case TriggerType.PlayHitFx: result = new SkillTrigger_PlayHitFx(); break;
                //只播一次 飞行
                case TriggerType.PlayFly: result = new SkillTrigger_Fly(); break;
                //只播一次 曲线
                case TriggerType.PlayCurve: result = new SkillTrigger_CurveFly(); break;
                //曲线飞行特效(发射物脱离之后，然后返回)
                case TriggerType.GoBackCurveDart: result = new SkillTrigger_GoBackCurveDart(); break;
                //距离检测 碰撞检测
                case TriggerType.CheckCollider: result = new SkillTrigger_CheckCollider(); break;
                //战士技能击中
                case TriggerType.HitTarget: result = new SkillTrigger_Hit(); break;
                //基础技能击中 燎原烈焰
                case TriggerType.HitTarget_FireSprint: result = new SkillTrigger_Hit_FireSprint(); break;
                //控制技能击中 岩浆爆发
                case TriggerType.HitTarget_FireControl: result = new SkillTrigger_Hit_FireControl(); break;
                //破甲技能击中 英勇之剑
                case TriggerType.HitTarget_NormalSprint: result = new SkillTrigger_Hit_NormalSprint(); break;
                //控制技能击中 惊雷之咆
                case TriggerType.HitTarget_LightningControl: result = new SkillTrigger_Hit_LightningControl(); break;
                //强化技能击中 雷神怒击
                case TriggerType.HitTarget_LightningSprint: result = new SkillTrigger_Hit_LightningSprint(); break;
                //控制技能击中 瞬爆旋风
                case TriggerType.HitTarget_LightControl: result = new SkillTrigger_Hit_LightControl(); break;
                //输出技能击中 破风斩
                case TriggerType.HitTarget_NullBuff: result = new SkillTrigger_Hit_NullBuff(); break;

                //战刃技能飞镖击中
                case TriggerType.DartHitTarget: result = new SkillTrigger_DartHit(); break;
                //战刃技能反弹飞行
                case TriggerType.PlayDarkBackFly: result = new SkillTrigger_DartBackFly(); break;

                //自动索敌
                case TriggerType.Aim: result = new SkillTrigger_Aim(); break;
                //播放技能释放特效
                case TriggerType.PlayCastFx: result = new SkillTrigger_PlayCastFx(); break;
                //跳回施法起始位置
                case TriggerType.JumpToBegin: result = new SkillTrigger_JumpToBegin(); break;
                //隐藏特效
                case TriggerType.HideFx: result = new SkillTrigger_HideFx(); break;

                //战神地雷
                case TriggerType.HitTarget_Landmine: result = new SkillTrigger_Hit_Landmine(); break;

                //冲刺到半空 然后砸地
                case TriggerType.Jump: result = new SkillTrigger_Jump(); break;
                //跳跃到指定位置
                case TriggerType.JumpToPosition: result = new SkillTrigger_JumpToPosition(); break;
                //这个Buff(SkillTrigger)处理关联特效
                case TriggerType.ActiveSelf: result = new SkillTrigger_ActiveSelf(); break;
                //闪现到某个位置
                case TriggerType.FlashToPosition: result = new SkillTrigger_FlashToPosition(); break;
                //向前/后闪现
                case TriggerType.Flash: result = new SkillTrigger_Flash(); break;

                case TriggerType.PlayFxAtAtkPos: result = new SkillTrigger_PlayFxAtAtkPos(); break;//播放特效在发射位置
                case TriggerType.DoubleFxFlyCurve: result = new SkillTrigger_DoubleFxFlyCurve(); break;//双发射物
                case TriggerType.ReturnToBeforeState: result = new SkillTrigger_ReturnToBeforeState(); break;//回退到最初状态
                case TriggerType.PlayCurveFollow: result = new SkillTrigger_CurveFollow(); break;//曲线飞行 锁血技能
                case TriggerType.SetUITab: result = new SkillTrigger_SetUITab(); break;//设置技能范围UITab的参数
                case TriggerType.PlayFxByChargeAtk:result = new SkillTrigger_PlayFxByChargeAtk(); break;//蓄力攻击专属 根据蓄力时间播放对应的特效
                case TriggerType.BuffFly:result = new SkillTrigger_BuffFly(); break;//发射一枚拥有buff技能的子弹
                default:
                    break;
            }
            if(result != null)
            {
                // Errors from ParseParam are logged with the sub-skill id and trigger name and
                // then swallowed, so the trigger object is still returned with whatever parameters
                // it set before the throw. The index passed in is handed through unchanged.
                try { result.ParseParam(skillBase, parameters, index); }
                catch (System.Exception e) { Debug.LogError("skill = " + skillBase.SubSkillId + "错误触发器 = " + triggerStr + ",参数配置错误》》》》》" + e.Message); }
            }
            return result;
        }


        /// <summary>
        /// 获取多状态下的触发器
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static SkillTriggerConditionBase GetCondition(string[] parameters)
        {
            SkillTriggerConditionBase result = null;

            // parameters[0] must be an integer string: int.Parse throws on anything else, and an
            // empty array throws before the switch. A number that matches no case returns null.
            int conditionType = int.Parse(parameters[0]);
            switch ((ConditionType)conditionType)
            {
                case ConditionType.Time: result = new SkillTriggerCondition_Time(); break;
                // Of the four conditions, only BeHit gets a constructor argument.
                case ConditionType.BeHit: result = new SkillTriggerCondition_BeHit(100); break;
                case ConditionType.Dead: result = new SkillTriggerCondition_Dead(); break;
                case ConditionType.Broadcast: result = new SkillTriggerCondition_Broadcast(); break;
                default:
                    break;
            }

            if (result != null)
                result.Init(parameters);

            return result;
        }

        #region Buff
        /// <summary>
        /// 根据状态中databaseId
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static BuffBase CreateBuff(CharacterBaseCtrl c, string buffId, SkillEffect info)
        {
            // Stays null when the character is immune to the debuff, when a push is blocked by a
            // pull, or when the type has no case, so callers must handle null.
            BuffBase result = null;

            //免疫负面状态
            if (c.playerStateNum[18] > 0 && c.BuffManager.IsDeBuff(info.effectType))
            {
                DebugGame.Log("已免疫减益状态", DebugColor.Blue);
                return result;
            }

            switch (info.effectType)
            {
                case SkillEffectType.ReUseSkill: result = new BuffReUseSkill(); break;//重复使用平a
                case SkillEffectType.SkillDamageAdditionalByDebuff: result = new BuffSkillDamageAdditionByDebuff(); break;//当对方有Debuff时，技能伤害加成
                case SkillEffectType.SkillDamageAdditionalByHealth: result = new BuffSkillDamageAdditionByHealth(); break;//当对方血量低于(=高于)一定值时，技能伤害加成
                case SkillEffectType.SaveSelfState: result = new BuffSaveSelfState(); break;//保存自身的当前特有状态
                //Buff 减速加速 可叠加
                case SkillEffectType.SpeedDown:
                // Slow and haste both build BuffSpeedChange, which receives the effect type
                // through info in Init.
                case SkillEffectType.SpeedUp: result = new BuffSpeedChange(); break;
                case SkillEffectType.DamageReduction: result = new BuffDamageReduction(); break;//伤害减免
                case SkillEffectType.BeDamageInCrease: result = new BuffBeDamageInCrease(); break;//被伤害提升
                case SkillEffectType.RecoverHP: result = new BuffRecoverHP(); break;//HOT技能
                case SkillEffectType.SuckBlood: result = new BuffSuckBlood(); break;//吸血系技能
                // Builds a plain BuffBase, as does LavaDamage further down.
                case SkillEffectType.SuckBloodOnce: result = new BuffBase(); break;//服己此个buff无任何Buff效果

                case SkillEffectType.Poison: result = new BuffPoison(); break;//中毒
                case SkillEffectType.SelfIgnition: result = new BuffSelfIgnition(); break; //自燃技能
                case SkillEffectType.GroupDot: result = new BuffGroupDot(); break;//范围持续 可叠加 
                //持续性Debuff
                case SkillEffectType.ReflectDamage: result = new BuffReflectDamage(); break;//反弹伤害
                // A push is refused while a Haul or HaulToPosition buff is present, leaving result
                // null. Otherwise it clears the other displacement types and removes WarlockShove
                // through the overload that also takes buffId.
                case SkillEffectType.WarlockShove:
                    //丐帮默契度
                    if (c.BuffManager.GetBuff(SkillEffectType.Haul) != null
                    || c.BuffManager.GetBuff(SkillEffectType.HaulToPosition) != null)
                        break;
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Haul);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.HaulToPosition);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Shove);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.WarlockShove, buffId);
                    result = new BuffWarlockShove();
                    break;
                // Pulls win over pushes: Haul and HaulToPosition clear all four displacement types
                // without any guard, including an existing pull, so the newest pull replaces the
                // old one.
                case SkillEffectType.Haul:
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Haul);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.HaulToPosition);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Shove);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.WarlockShove);
                    result = new BuffHaul();
                    break;
                case SkillEffectType.HaulToPosition:
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Haul);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.HaulToPosition);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Shove);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.WarlockShove);
                    result = new BuffHaulToPosition();
                    break;
                // Shove uses the same pull guard as WarlockShove but then removes only Shove and
                // WarlockShove, leaving any pull alone.
                case SkillEffectType.Shove:
                    //丐帮默契度
                    if (c.BuffManager.GetBuff(SkillEffectType.Haul) != null
                   || c.BuffManager.GetBuff(SkillEffectType.HaulToPosition) != null)
                        break;
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Shove);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.WarlockShove);
                    result = new BuffShove();
                    break;

                // Sprint and SprintAndAddSpeedArea exclude each other: either one removes both
                // types first, so this path leaves at most one sprint buff on the character.
                case SkillEffectType.Sprint:
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Sprint);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.SprintAndAddSpeedArea);
                    result = new BuffSprint();
                    break;
                // Flash and ExchangePosition remove nothing before building.
                case SkillEffectType.Flash:
                    result = new BuffFlash();
                    break;
                case SkillEffectType.ExchangePosition:
                    result = new BuffExchangePosition();//交换位置
                    break;
                case SkillEffectType.SprintAndAddSpeedArea:
                    c.BuffManager.RemoveBuffByType(SkillEffectType.Sprint);
                    c.BuffManager.RemoveBuffByType(SkillEffectType.SprintAndAddSpeedArea);
                    result = new BuffSprintAndAddSpeedArea();
                    break;
                // The debuff-removing buff is built like the others; any removal happens inside
                // its own code after Init.
                case SkillEffectType.RemoveDeBuff:
                    result = new BuffRemoveDebuff();
                    break;
                // These control and protection effects all share BuffJustTimer, which gets the
                // specific type through info in Init; none of them removes existing buffs here.
                case SkillEffectType.Freeze:
                case SkillEffectType.Invincible:
                case SkillEffectType.Invisible:
                case SkillEffectType.Reflect:
                case SkillEffectType.SuperReflect:
                case SkillEffectType.Silent:
                case SkillEffectType.Jump:
                case SkillEffectType.STOP:
                case SkillEffectType.Athanasy:
                case SkillEffectType.ImmuneDeBuff:
                case SkillEffectType.Vacuum:
                case SkillEffectType.Shield:
                case SkillEffectType.Honor:                //点穴
                case SkillEffectType.Imprison:
                case SkillEffectType.HideSkin:   //隐身模型
                case SkillEffectType.Stun: result = new BuffJustTimer(); break;//冰冻技能..持续一段时间Buff

                case SkillEffectType.AddPassive: result = new BuffAddPassive(); break;//给目标增加被动技能

                // The three CD types, and RemoveSpecialSkillBuff below, all build BuffRefreshCD,
                // with the effect type carried in info.
                case SkillEffectType.RefreshCd:
                case SkillEffectType.RefreshOtherSkillCd:
                case SkillEffectType.RefreshCurCd: result = new BuffRefreshCD(); break;//修改目标技能CD

                case SkillEffectType.BloodRage: result = new BuffBloodRage(); break;

                //增加xxx技能暴击率              
                case SkillEffectType.SkillCriticalUp: result = new BuffSkillCriticalUp(); break;
                //增加xxx技能伤害          
                case SkillEffectType.SkillDamageUp: result = new BuffSkillDamageUp(); break;
                //变成小羊
                case SkillEffectType.BecomeSheep: result = new BuffBecomeSheep(); break;
                //提升最大生命值（百分比）
                case SkillEffectType.MaxHealthUp: result = new BuffMaxHealthUp(); break;
                //按百分比减少技能_CD
                case SkillEffectType.SkillCdCoolDown: result = new BuffSkillCdCoolDownUp(); break;
                case SkillEffectType.ExpSpeedUp: result = new BuffExpSpeedUp(); break;//经验移动速度提升技能Buff
                //提升某个技能伤害量
                case SkillEffectType.SkillDamageUp_Special: result = new BuffSkillDamageUp_Special(); break;
                //移除丐帮信物
                case SkillEffectType.RemoveSpecialSkillBuff: result = new BuffRefreshCD(); break;

                case SkillEffectType.LavaDamage: result = new BuffBase(); break;
                // Effect types without a case leave result null, so Init is skipped.
                default: break;
            }

            if (result != null)
            {
                // Init runs only after any conflicting buffs were removed, and gets the character,
                // the buff id and the effect info.
                result.Init(c, buffId, info);
            }
            return result;
        }
        #endregion
    }
}
