/*
 * Fires a skill's projectile when a skill event arrives over RPC. A coroutine reads the skill's
 * table row and fills a SkillSystemPara with defaults. It then waits the configured attack delay
 * (none for reflected shots) and plays a muzzle effect and camera shake. Next it takes a pooled
 * object for the skill id, tailors the parameters per skill and hands them to that object's
 * SkillSystem through StartMove. Finally the bullet is scaled, bound to the player's effects for
 * that skill and recorded in the player's bulletDic; the local-cast entry point spawns nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using DG.Tweening;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillEvent_Shot : BaseSkillEvent
{
    /// <summary>
    /// Empty: a local cast builds nothing here, and the shot is only created when the same cast
    /// arrives through SkillActionFromRPC.
    /// </summary>
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {

    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        // Runs the build as a coroutine so the attack delay can elapse without blocking the
        // caller.
        StartCoroutine(IE_SkillAction(paraData));
    }

    /// <summary>
    /// Yields a single WaitForSeconds, then spawns and launches the bullet in one step. It reads
    /// skillID and playerCtrl from the base class, so both must be set before the RPC is handled.
    /// </summary>
    [SkipRename]
    IEnumerator<WaitForSeconds> IE_SkillAction(SkillParameterData paraData)
    {
        // The table row supplies the attack delay, the damage terms and, for skill 3002, the
        // hit-count settings; a missing row is only logged here.
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skillID);
        if (_refSkillInfo == null)
        {
            DebugGame.LogError("技能" + skillID + "未找到表的配置扩展信息!");
        }

        //创建SP 参数
        SkillSystemPara SSP = new SkillSystemPara();

        // 默认创建参数 
        SSP.skillDamageType = SkillDamageType.Skill_Bullet;
        // Defaults shared by every case below: a flying bullet, no hit effect, one hit, 0.1 s
        // between continuous hits and the caster's side id. Individual cases overwrite some of
        // these values.
        SSP.hitType = HitPoolType.HIT_EFFECT_NONE;
        SSP.needFly = true;
        SSP.skillID = skillID;
        SSP.sideID = playerCtrl.SideID;
        SSP.hitTimes = 1;
        SSP.shotPC = playerCtrl;
        SSP.intervalTime = 0.1f;
        // The reflect flag is passed on to the SkillSystem and also decides the delay below.
        SSP.isReflected = paraData.isReflect;

        // Skills 4004 and 3110 show their projectile effect before the wait. Its lifetime is the
        // attack delay plus 0.4 s, so with a 0.6 s delay it lasts 1.0 s and is still present when
        // the shot is released.
        if (skillID == 4004 || skillID == 3110)
        {
            // Camera shake is only triggered for the local player's own shots; for these two
            // skills it fires here and again after the delay.
            if (playerCtrl != null && playerCtrl == PlayerCtrl.LocalPlayerInstance)
                FollowTarget.instance.AtkShake(paraData.skillID, FollowTarget.SkillShakeType.Fire);

            //技能4004飞弹提前出来一会
            playerCtrl.CreateOneAttackEffect(AttackPoolType.ATK_SKILL_ID_4004, playerCtrl.bulletShotPoint_T.position, _refSkillInfo.skillAttackDelayTimes + 0.4f);
        }

        //回射不延迟
        if (paraData.isReflect)
        {
            // Reflected shots skip the configured delay; yielding a zero WaitForSeconds still
            // suspends the coroutine once.
            yield return new WaitForSeconds(0f);
        }
        else
        {
            // Normal shots wait skillAttackDelayTimes seconds from the table before anything else
            // is spawned.
            yield return new WaitForSeconds(_refSkillInfo.skillAttackDelayTimes);
        }

        //基础攻击
        AttackPoolType apType = AttackPoolType.ATK_SKILL_ID_1001;

        if (playerCtrl != null && playerCtrl == PlayerCtrl.LocalPlayerInstance)
            FollowTarget.instance.AtkShake(paraData.skillID, FollowTarget.SkillShakeType.Fire);
        // Muzzle flash at bulletShotPoint_T lasting 2 s. Skills 2001 and 3101 use the 2001 effect,
        // skills 1001, 3105, 3107 and 3108 use the 1001 effect, and any other id gets no muzzle
        // effect here.
        switch (skillID)
        {
            case 2001:
            case 3101:
                apType = AttackPoolType.ATK_SKILL_ID_2001;
                playerCtrl.CreateOneAttackEffect(apType, playerCtrl.bulletShotPoint_T.position, 2f);
                break;


            case 3105:
            case 1001:
                apType = AttackPoolType.ATK_SKILL_ID_1001;
                playerCtrl.CreateOneAttackEffect(apType, playerCtrl.bulletShotPoint_T.position, 2f);
                break;

            case 3107:
            case 3108:
                apType = AttackPoolType.ATK_SKILL_ID_1001;
                playerCtrl.CreateOneAttackEffect(apType, playerCtrl.bulletShotPoint_T.position, 2f);
                break;
        }

        //设置子弹
        GameObject bullet = null;
        // Final scale is Vector3.one times this per-skill factor times paraData.adjustScale. For
        // example, skill 9001 sets 2, so with adjustScale 1.5 the bullet ends at scale 3 on each
        // axis.
        float adjustScaleRate = 1f;

        // Only the z component carries speed, taken from moveSpeedEveryFrame (0.2 by default in
        // SkillParameterData).
        SSP.speed = new Vector3(0, 0, paraData.moveSpeedEveryFrame);

        //子弹存留时间
        SSP.stayTime = paraData.stayTime;
        // A zero or negative stay time is logged, but the shot still proceeds with that value.
        if (SSP.stayTime <= 0)
        {
            Debug.LogError("技能" + skillID + "未配置技能销毁时间，请检查");
        }

        // Damage is the flat skillValue plus skillValueRate times the caster's max AP, rounded up.
        // With skillValue 10, rate 0.25 and max AP 41 this gives 10 + ceil(10.25) = 21.
        SSP.damage = _refSkillInfo.skillValue + Mathf.CeilToInt(_refSkillInfo.skillValueRate * playerCtrl.ppData.playerMaxAp);
        SSP.damageRate = paraData.damageRate;
        // instanceID ties this bullet to the cast it came from, and damageRate carries the
        // per-cast multiplier.
        SSP.instanceID = paraData.instanceID;

        // Each case takes the skill's object from WeaponPool (some pools also receive paraData)
        // and places it at bornV3 under effectStay_T with paraData.stayTime. It then rotates the
        // object to skillAngle, sets the hit effect and damage type, and starts it with StartMove.
        switch (skillID)
        {
            case 9001:
                #region 审判燃烧
                {
                    bullet = playerCtrl
                        .CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_9001), playerCtrl.effectStay_T, paraData.stayTime, Vector3.zero, paraData.bornV3, 1f);
                    SSP.hitType = HitPoolType.SKILL_ID_9001;
                    SSP.skillDamageType = SkillDamageType.Skill_Bullet;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    adjustScaleRate = 2f;
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 2001:
                #region 弩箭乱射
                {
                    bullet = playerCtrl.CreateOneObj(
                        WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_2001, paraData), 
                        playerCtrl.effectStay_T, 
                        paraData.stayTime, 
                        Vector3.zero, 
                        paraData.bornV3, 
                        1f);
                    SSP.hitType = HitPoolType.SKILL_ID_2001;
                    SSP.skillDamageType = SkillDamageType.Skill_Bullet;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    adjustScaleRate = 2f;
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 2103:
                #region 磁环力场
                {
                    // The force field does not fly, and stayTime is forced to 3 s whatever
                    // paraData says. A trail spawned at the birth point is told to remove itself
                    // after 1.4 s along with the bullet transform. StartCircleFly heads for
                    // targetPos, with the flag false on step 1 and true on any other step.
                    bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_2103, paraData), playerCtrl.effectStay_T, paraData.stayTime, Vector3.zero, paraData.bornV3, 1f);
                    SSP.hitType = HitPoolType.SKILL_ID_2103;
                    SSP.skillDamageType = SkillDamageType.Skill_Once;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    adjustScaleRate = 1f;
                    SSP.stayTime = 3;
                    SSP.needFly = false;
                    GameObject trail = WeaponPool.instance.GetTrailGO(TrailPoolType.Skill_ID_2103, paraData.bornV3);
                    trail.GetComponent<TrailPoolTick>().DestorySelf(1.4f, bullet.transform);
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                    bullet.GetComponent<SkillSystem>().StartCircleFly(paraData.targetPos, paraData.step == 1 ? false : true);
                }
                #endregion
                break;
            case 7002:
                #region 月刃粉碎
                {
                    bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_7002, paraData), playerCtrl.effectStay_T, paraData.stayTime, Vector3.zero, paraData.bornV3, 1f);
                    SSP.hitType = HitPoolType.SKILL_ID_7002;
                    SSP.skillDamageType = SkillDamageType.Skill_Once;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    adjustScaleRate = 1f;
                    // paraData.step is passed on as SSP.Step, which defaults to 1 in
                    // SkillSystemPara.
                    SSP.Step = paraData.step;
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 1001:
                #region 普攻
                {
                    bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_1001), playerCtrl.effectStay_T, paraData.stayTime, Vector3.zero, paraData.bornV3, 1f);
                    SSP.hitType = HitPoolType.SKILL_ID_1001;
                    SSP.skillDamageType = SkillDamageType.Skill_Bullet;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    adjustScaleRate = 1f;
                    SSP.damage = 0; //普攻伤害计算不能走技能部分
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 4101:
                #region 超负荷
                {
                    bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_4101), playerCtrl.effectStay_T, paraData.stayTime, Vector3.zero, paraData.bornV3, 1f);
                    SSP.hitType = HitPoolType.SKILL_ID_4101;
                    SSP.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    adjustScaleRate = 1f;
                    // Area damage ticks every 0.2 s instead of the 0.1 s default;
                    // SkillChangeDamageType is given 3 s and Skill_Once before StartMove.
                    SSP.intervalTime = 0.2f;
                    bullet.GetComponent<SkillSystem>().SkillChangeDamageType(3f, SkillDamageType.Skill_Once);
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 6107:
                #region 火焰屏障
                {
                    bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_6107), playerCtrl.effectStay_T, paraData.stayTime, Vector3.zero, paraData.bornV3, 1f);
                    SSP.hitType = HitPoolType.HIT_EFFECT_NONE;
                    SSP.needFly = false;
                    SSP.skillDamageType = SkillDamageType.Skill_Once;
                    // The bullet is forced to height 1 whatever bornV3.y was. DelayActiveSkill
                    // gets 0.4 s and SkillRemoveCollider gets 0.6 s, both scheduled before
                    // StartMove, and no hit effect is used.
                    bullet.transform.position = new Vector3(bullet.transform.position.x, 1f, bullet.transform.position.z);
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(0.4f, false);
                    bullet.GetComponent<SkillSystem>().SkillRemoveCollider(0.6f);
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 4004:
                #region 聚能增幅
                {
                    bullet = playerCtrl.CreateOneObj(
                        WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_4004, paraData), 
                        playerCtrl.effectStay_T, 
                        paraData.stayTime, 
                        Vector3.zero, 
                        paraData.bornV3, 
                        1f);
                    SSP.hitType = HitPoolType.SKILL_ID_4004;
                    SSP.skillDamageType = SkillDamageType.Skill_Once;
                    // As with 6107, the pooled object is lifted to y = 1 and deals a single hit.
                    bullet.transform.position = new Vector3(bullet.transform.position.x, 1f, bullet.transform.position.z);
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 3002:
                #region 脉冲电锯
                {
                    bullet = playerCtrl.CreateOneObj(
                        WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_3002, paraData), 
                        playerCtrl.effectStay_T, 
                        paraData.stayTime, 
                        Vector3.zero, 
                        paraData.bornV3, 
                        1f);
                    SSP.hitType = HitPoolType.SKILL_ID_3002;
                    SSP.skillDamageType = SkillDamageType.Skill_Bounce;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    // The bounce count comes from SkillShotMax, which can raise the table's hit
                    // number when this skill also appears among the caster's passives.
                    SSP.hitTimes = SkillShotMax(_refSkillInfo);
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 4003:
                #region 弧光发射
                {
                    bullet = playerCtrl.CreateOneObj(
                        WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_4003, paraData), 
                        playerCtrl.effectStay_T, 
                        paraData.stayTime, 
                        Vector3.zero, 
                        paraData.bornV3, 
                        1f);
                    SSP.hitType = HitPoolType.SKILL_ID_4003_1;
                    SSP.skillDamageType = SkillDamageType.Skill_Bullet;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;

            case 3102:
                #region 曙光
                {
                    bullet = playerCtrl.CreateOneObj(
                        WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_3102, paraData), 
                        playerCtrl.effectStay_T, 
                        paraData.stayTime, 
                        Vector3.zero, 
                        paraData.bornV3, 
                        1f);
                    SSP.hitType = HitPoolType.HIT_EFFECT_NONE;
                    SSP.skillDamageType = SkillDamageType.Skill_Bullet;
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    // A trail with a 99 s self-destroy time and a 10 s render time is handed to
                    // the SkillSystem. The collider is then switched on explicitly before
                    // StartMove.
                    GameObject trail = WeaponPool.instance.GetTrailGO(TrailPoolType.Skill_ID_3102, paraData.bornV3);
                    TrailPoolTick trailtick = trail.GetComponent<TrailPoolTick>();
                    trailtick.DestorySelf(99f, bullet.transform);
                    trailtick.SetTrailRenderTime(10f);
                    bullet.GetComponent<SkillSystem>().SetTrailTick(trailtick);
                    bullet.GetComponent<Collider>().enabled = true;
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                }
                #endregion
                break;
            case 9007:
                #region 圣焰术
                {
                    // The birth position is raised by 0.2 here, and the spawned object is raised
                    // by another 1 below.
                    bullet = playerCtrl.CreateOneObj(
                        WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_9007), 
                        playerCtrl.effectStay_T, 
                        paraData.stayTime, 
                        Vector3.zero, 
                        paraData.bornV3 + new Vector3(0,0.2f,0), 
                        1f);
                    SSP.hitType = HitPoolType.SKILL_ID_9007;
                    SSP.skillDamageType = SkillDamageType.Skill_Once;
                    SSP.needFly = false;
                    bullet.transform.position += new Vector3(0, 1f, 0);
                    bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                    bullet.GetComponent<SkillSystem>().StartMove(SSP);
                    // Unlike 6107, the collider removal (0.5 s) is scheduled after StartMove.
                    bullet.GetComponent<SkillSystem>().SkillRemoveCollider(0.5f);
                }
                #endregion
                break;
            default:
                // Unknown ids only log an error; no bullet is taken from the pool.
                DebugGame.LogError("调用了未定义技能" + skillID);
                break;
        }

        //处理子弹缩放
        bullet.transform.localScale = Vector3.one * adjustScaleRate * paraData.adjustScale;

        //处理子弹绑定技能效果
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(skillID);
        // The normal attack (1001) gets no skill effects bound to its bullet, but the effect list
        // is still fetched and self-checked for every skill.
        if (skillID != 1001)
        {
            bullet.GetComponent<SkillSystem>().SetEffect(seList);
        }

        //效果自检
        playerCtrl.SkillEffectSelfCheck(seList);

        //技能击中计数
        if (playerCtrl.bulletDic.ContainsKey(skillID))
        {
            // bulletDic keeps, per skill id, every SkillSystem this player has fired. The first
            // shot of an id creates its list, later shots append, and nothing is removed here.
            playerCtrl.bulletDic[skillID].Add(bullet.GetComponent<SkillSystem>());
        }
        else
        {
            List<SkillSystem> ll = new List<SkillSystem>();
            ll.Add(bullet.GetComponent<SkillSystem>());
            playerCtrl.bulletDic.Add(skillID, ll);
        }
    }

    /// <summary>
    /// Returns skillHitNum unless the skill id appears in the caster's passive skill list. In that
    /// case it reads the '|'-separated skillLevelUpShotMax entry indexed by the match count minus
    /// one, clamped to 1..100. For "3|5|8" with the id listed twice, index 1 is read and 5 is
    /// returned.
    /// </summary>
    int SkillShotMax(RefSkillInfo skillInfo)
    {
        int hitNum = skillInfo.skillHitNum;
        int passiveLvl = 0;
        for (int i = 0; i < playerCtrl.ppData.passiveSkillIdList.Count; i++)
        {
            if (playerCtrl.ppData.passiveSkillIdList[i] == skillInfo.skillId)
            {
                passiveLvl++;
            }
        }
        if (passiveLvl > 0 && skillInfo.skillLevelUpShotMax != null)
        {
            string[] shotMax = skillInfo.skillLevelUpShotMax.Split('|');
            // A string with a single entry (no '|') keeps the table's skillHitNum.
            if (shotMax.Length > 1)
            {
                hitNum = Mathf.Clamp(int.Parse(shotMax[passiveLvl - 1]), 1, 100);
            }
        }
        return hitNum;
    }

}
