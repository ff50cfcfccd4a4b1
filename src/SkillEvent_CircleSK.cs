/*
 * Builds the area and circle style skill effects for a player and spreads them over the network
 * with Photon. SkillActionLocal handles only a few skill IDs. It may run pre-steps, such as moving
 * the caster, and then broadcasts the serialised SkillParameterData to every client through
 * RPC_SkillAction. SkillActionFromRPC either stops a running continuous skill or starts
 * IE_SkillAction. IE_SkillAction waits the table delay, fills a SkillSystemPara, picks a pool
 * object, offset, parent and scale for each skill, and schedules activation and collider timing.
 * It then starts the object, attaches effects and records it in playerCtrl.bulletDic. All shared
 * state lives on playerCtrl: its transforms, its effect lists, its break-off callback and its
 * bullet dictionary.
 */
using Beebyte.Obfuscator;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillEvent_CircleSK : BaseSkillEvent
{
    public SkillEvent_CircleSK() : base() { }
    #region 技能表现
    /// <summary>
    /// Only skills 6009, 1101, 3101, 6007 and 6101 do anything here, and other IDs fall through
    /// silently. The 3101, 6007 and 6101 branches dereference paraData directly, so callers must
    /// supply it for those skills.
    /// </summary>
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
        switch (skillID)
        {
            case 6009:
                // Skill 6009 runs its self-effect check here, before the jump. IE_SkillAction
                // skips SkillEffectSelfCheck for 6009, so the check runs once on this path.
                List<SkillEffect> seList_6009 = playerCtrl.GetSelfSkillEffectList(skillID);
                playerCtrl.SkillEffectSelfCheck(seList_6009);
                StartCoroutine(Skill_6009_Delay(paraData));
                break;
            case 1101:              // 逆向飞拳
                StartCoroutine(Skill_1101_Delay(paraData));
                break;
            case 3101:              // 龙卷风
                // Sends two RPCs from the same object, step 2 first and then step 1. Each payload
                // is serialised to a string before step changes, so each message keeps its own
                // step value. IE_SkillAction uses the step to choose the pool object and the
                // position.
                paraData.step = 2;
                playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(paraData.ToJson()));
                paraData.step = 1;
                playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(paraData.ToJson()));
                break;
            case 6007:
            case 6101:
                // The spawn point is replaced with the caster's current position before
                // broadcasting.
                paraData.bornV3 = playerCtrl.transform.position;               // 出生点改变成自身
                playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(paraData.ToJson()));
                break;
        }
    }
    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        // Step 2 of skill 7004 ends the running skill instead of spawning anything. This pairs
        // with the break-off callback that IE_SkillAction registers for 7004.
        if (skillID == 7004 && paraData.step == 2)
        {
            playerCtrl.Base_ContinueSkillStop();
            return;
        }
        StartCoroutine(IE_SkillAction(paraData));
    }
    /// <summary>
    /// Coroutine that spawns and configures one skill object. Order matters: the table lookup, then
    /// the delay, then the default parameters, then the per-skill overrides, then creation, then
    /// the timing tweaks, then Start_CircleSkill, and last the effects and registration.
    /// </summary>
    [SkipRename]
    IEnumerator IE_SkillAction(SkillParameterData paraData)
    {
        // A missing table row aborts with an error, except for 80009. That skill gets a built-in
        // row: no delay, zero base value, rate 1.5 and a stay time of 1.5.
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skillID);
        if (_refSkillInfo == null && skillID != 80009)
        {
            DebugGame.LogError("技能" + skillID + "未找到表的配置扩展信息!");
            yield break;
        }
        else if (_refSkillInfo == null)
        {
            _refSkillInfo = new RefSkillInfo();
            _refSkillInfo.skillAttackDelayTimes = 0;
            _refSkillInfo.skillValue = 0;
            _refSkillInfo.skillValueRate = 1.5f;
            paraData.stayTime = 1.5f;
        }
        float delayTime = _refSkillInfo.skillAttackDelayTimes;
        // Reflected casts and the listed skill IDs ignore the table delay and spawn on the next
        // yield.
        if (paraData.isReflect || skillID == 4005 || skillID == 3101 || skillID == 2002 ||
            skillID == 1003 || skillID == 4007 || skillID == 6007 || skillID == 6101 || skillID == 6102 || 
            skillID == 6009 || skillID == 6001 || skillID == 1101 || skillID == 2104 || skillID == 6104 || skillID == 6106 || skillID == 6108)
        {
            delayTime = 0;
        }
        yield return new WaitForSeconds(delayTime);
        SkillSystemPara ssp = new SkillSystemPara();
        ssp.speed = new Vector3(0, 0, 0.2f);
        ssp.sideID = playerCtrl.SideID;
        // Base value plus the rate times max AP, rounded up. playerMaxAp is converted to int
        // first. Example: skillValue 10, rate 1.5 and max AP 33 give ceil(49.5) = 50, so damage is
        // 60.
        ssp.damage = _refSkillInfo.skillValue + Mathf.CeilToInt(_refSkillInfo.skillValueRate * (int)playerCtrl.ppData.playerMaxAp);
        ssp.hitType = HitPoolType.SKILL_ID_2001;
        ssp.skillDamageType = SkillDamageType.Skill_Once;
        ssp.intervalTime = 0.1f;
        ssp.shotPC = playerCtrl;
        ssp.skillID = skillID;
        ssp.instanceID = paraData.instanceID;
        ssp.damageRate = paraData.damageRate;
        WeaponPoolType wpType = WeaponPoolType.SKILL_ID_2001;
        #region 技能调整参数
        // Defaults used by any skill that does not override them: scale 1, parented to
        // effectStay_T, no offset, spawned at paraData.bornV3, and the 2001 pool and hit types.
        float adjustSizeRate = 1;
        Transform parent_T = playerCtrl.effectStay_T;
        Vector3 adjustV3 = Vector3.zero;
        Vector3 pos = paraData.bornV3;
        ssp.stayTime = paraData.stayTime;
        // A non-positive stay time is only logged, and the skill still spawns.
        if (ssp.stayTime <= 0)
        {
            Debug.LogError("技能" + skillID + "未配置技能销毁时间，请检查");
        }
        // IDs with no case keep every default set above.
        switch (skillID)
        {
            case 9:
                adjustSizeRate = 1;
                ssp.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
                wpType = WeaponPoolType.SKILL_ID_0009;
                ssp.hitType = HitPoolType.SKILL_ID_0009;
                ssp.intervalTime = 0.5f;
                break;
            case 11:
                adjustSizeRate = 2.5f;
                ssp.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
                wpType = WeaponPoolType.SKILL_ID_0011;
                ssp.hitType = HitPoolType.SKILL_ID_0011;
                break;
            case 6004:
                adjustV3 = new Vector3(0, 0.5f, 0);
                wpType = WeaponPoolType.SKILL_ID_6004;
                ssp.hitType = HitPoolType.SKILL_ID_6004_Hit1;
                ssp.skillDamageType = SkillDamageType.Skill_Once;
                break;
            case 1003:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -0.6f, 0);
                wpType = WeaponPoolType.SKILL_ID_1003;
                ssp.hitType = HitPoolType.SKILL_ID_1003;
                ssp.damage = 0;
                ssp.intervalTime = 0.5f;
                ssp.skillDamageType = SkillDamageType.Skill_Bullet;
                break;
            case 2102:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -0.6f, 0);
                wpType = WeaponPoolType.SKILL_ID_2102;
                ssp.damage = 0;
                ssp.hitType = HitPoolType.SKILL_ID_2102;
                ssp.skillDamageType = SkillDamageType.Skill_Bullet;
                break;
            case 2104:
                PlayerPrivateData _castppData_2104 = RoomDataManager.instance.GetPlayerDataByPlayerId(paraData.playerID);
                if (_castppData_2104 != null)
                {
                    // The scale is divided by the caster's playerScaleRate. For example, a rate of
                    // 2 gives 0.5. If no player data is found, the scale stays 1.
                    adjustSizeRate /= _castppData_2104.playerScaleRate;
                }
                adjustV3 = new Vector3(0f, -0.4f, 0);
                // This skill is attached to this object and placed at its own position rather than
                // at bornV3.
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_2104;
                ssp.hitType = HitPoolType.SKILL_ID_2104;
                pos = transform.position;
                break;
            case 6104:
                PlayerPrivateData _castppData = RoomDataManager.instance.GetPlayerDataByPlayerId(paraData.playerID);
                if (_castppData != null)
                {
                    adjustSizeRate /= _castppData.playerScaleRate;
                }
                adjustV3 = new Vector3(0f, -0.5f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_6104;
                ssp.hitType = HitPoolType.SKILL_ID_6104;
                pos = transform.position;
                break;
            case 6106:
                PlayerPrivateData _castppData1 = RoomDataManager.instance.GetPlayerDataByPlayerId(paraData.playerID);
                if (_castppData1 != null)
                {
                    adjustSizeRate /= _castppData1.playerScaleRate;
                }
                adjustV3 = new Vector3(0f, -1f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_6106;
                ssp.hitType = HitPoolType.SKILL_ID_6106;
                pos = transform.position;
                break;
            case 7004:
                ssp.intervalTime = 0.3f;
                PlayerPrivateData _castppData2 = RoomDataManager.instance.GetPlayerDataByPlayerId(paraData.playerID);
                if (_castppData2 != null)
                {
                    adjustSizeRate /= _castppData2.playerScaleRate;
                }
                adjustV3 = new Vector3(0f, -1f, 0);
                parent_T = playerCtrl.effectObj.transform;
                ssp.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
                wpType = WeaponPoolType.SKILL_ID_7004;
                ssp.hitType = HitPoolType.SKILL_ID_7004;
                pos = transform.position;
                break;
            case 3101:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -1f, 0);
                // Step 1, sent second by SkillActionLocal, spawns at this object's position with
                // the first pool object. Step 2 spawns one unit above bornV3 with the second one.
                // Any other step keeps the default pool type.
                if (paraData.step == 1)
                {
                    pos = transform.position;
                    wpType = WeaponPoolType.SKILL_ID_3101_1;
                }
                else if (paraData.step == 2)
                {
                    pos = paraData.bornV3 + new Vector3(0, 1f, 0);
                    wpType = WeaponPoolType.SKILL_ID_3101_2;
                }
                ssp.skillDamageType = SkillDamageType.Skill_Range;
                ssp.hitType = HitPoolType.SKILL_ID_3101;
                break;
            case 3005:
                adjustSizeRate = 1f;
                ssp.skillDamageType = SkillDamageType.Skill_Once;
                wpType = WeaponPoolType.SKILL_ID_3005;
                ssp.hitType = HitPoolType.HIT_EFFECT_NONE;
                break;
            case 4005:
                PlayerPrivateData _castppData3 = RoomDataManager.instance.GetPlayerDataByPlayerId(paraData.playerID);
                if (_castppData3 != null)
                {
                    adjustSizeRate /= _castppData3.playerScaleRate;
                }
                adjustV3 = new Vector3(0, -1f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_4005;
                ssp.hitType = HitPoolType.SKILL_ID_4005;
                pos = transform.position;
                break;
            case 4007:
                adjustSizeRate = 1f;
                wpType = WeaponPoolType.SKILL_ID_4007;
                ssp.hitType = HitPoolType.SKILL_ID_4007;
                ssp.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
                ssp.intervalTime = 0.2f;
                break;
            case 6001:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -1.5f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_6001;
                ssp.hitType = HitPoolType.SKILL_ID_6001;
                pos = transform.position;
                break;
            case 7005:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, 0f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_7005;
                ssp.hitType = HitPoolType.SKILL_ID_7005;
                pos = transform.position;
                break;
            case 6108:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -1.5f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_6108;
                ssp.hitType = HitPoolType.SKILL_ID_6108;
                pos = transform.position;
                break;
            case 6007:
                adjustSizeRate = 1f;
                parent_T = playerCtrl.effectObj.transform;
                wpType = WeaponPoolType.SKILL_ID_6007;
                ssp.hitType = HitPoolType.SKILL_ID_6007;
                ssp.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
                pos = transform.position;
                break;
            case 6101:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -1f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_6101;
                ssp.hitType = HitPoolType.HIT_EFFECT_NONE;
                pos = transform.position;
                break;
            case 6009:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -1.5f, 0);
                ssp.skillDamageType = SkillDamageType.Skill_Once;
                wpType = WeaponPoolType.SKILL_ID_6009;
                ssp.hitType = HitPoolType.SKILL_ID_6009;
                pos = transform.position;
                break;
            case 1101:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -0.65f, 0);
                ssp.skillDamageType = SkillDamageType.Skill_Once;
                wpType = WeaponPoolType.SKILL_ID_1101;
                ssp.hitType = HitPoolType.SKILL_ID_1101;
                pos = transform.position;
                break;
            case 6010:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -1.5f, 0);
                parent_T = transform;
                wpType = WeaponPoolType.SKILL_ID_6010;
                ssp.hitType = HitPoolType.SKILL_ID_6010;
                pos = transform.position;
                break;
            case 6103:
                adjustSizeRate = 1f;
                wpType = WeaponPoolType.SKILL_ID_6103;
                ssp.hitType = HitPoolType.HIT_EFFECT_NONE;
                ssp.skillDamageType = SkillDamageType.Skill_Once;
                ssp.intervalTime = 0.2f;
                break;
            case 7003:
                ssp.intervalTime = 0.2f;
                adjustSizeRate = 1f;
                wpType = WeaponPoolType.SKILL_ID_7003;
                ssp.hitType = HitPoolType.SKILL_ID_7003;
                break;
            case 80009:
                adjustSizeRate = 1f;
                adjustV3 = new Vector3(0, -1.1f, 0);
                wpType = WeaponPoolType.SKILL_ID_80009;
                ssp.hitType = HitPoolType.SKILL_ID_80009_Hit2;
                break;
        }
        #endregion
        // bornV3 is rewritten with the final position before GetGO, so the pool receives the
        // adjusted point. For example, skill 1003 with pos (0,0,0) passes (0,-0.6,0).
        paraData.bornV3 = pos + adjustV3;
        // After creation the position is set explicitly, then the scale is computed as
        // adjustSizeRate times paraData.adjustScale. For example, 0.5 × 2 gives 1.
        GameObject bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(wpType, paraData), parent_T, -1, Vector3.zero, transform.position);
        bullet.transform.position = pos + adjustV3;
        bullet.transform.localScale = Vector3.one * adjustSizeRate * paraData.adjustScale;
        #region 临时增加的技能启动时间和碰撞体销毁时间
        // Delayed activation per skill. For example, 4005 activates after 1 s and loses its
        // collider at 1.2 s, while 3005 activates after 1.5 s and loses its collider at 1.8 s.
        if (skillID == 4005 || skillID == 3005 || skillID == 2002 || skillID == 6103 || skillID == 7003 || skillID == 2104 || skillID == 6106 || skillID == 6104)
        {
            float delayTime2 = 1;
            switch (skillID)
            {
                case 4005:
                    delayTime2 = 1f;
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(delayTime2, false);
                    bullet.GetComponent<SkillSystem>().SkillRemoveCollider(delayTime2 + 0.2f);
                    break;
                case 6104:
                    delayTime2 = 1f;
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(delayTime2, false);
                    bullet.GetComponent<SkillSystem>().SkillRemoveCollider(delayTime2 + 0.2f);
                    break;
                case 3005:
                    delayTime2 = 1.5f;
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(delayTime2, true);
                    bullet.GetComponent<SkillSystem>().SkillRemoveCollider(delayTime2 + 0.3f);
                    break;
                case 7003:
                    delayTime2 = 1.5f;
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(delayTime2, true);
                    // For 7003 and 6103, the collider is kept and the damage type switches to
                    // continuous area hits 0.3 s after activation.
                    bullet.GetComponent<SkillSystem>().SkillChangeDamageType(delayTime2 + 0.3f, SkillDamageType.Skill_AreaContinueHit);
                    break;
                case 6106:
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(0.3f, false);
                    bullet.GetComponent<SkillSystem>().SkillRemoveCollider(0.5f);
                    break;
                case 6103:
                    delayTime2 = 1.5f;
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(delayTime2, true);
                    bullet.GetComponent<SkillSystem>().SkillChangeDamageType(delayTime2 + 0.3f, SkillDamageType.Skill_AreaContinueHit);
                    break;
                case 2104:
                    delayTime2 = 1.5f;
                    bullet.GetComponent<SkillSystem>().DelayActiveSkill(delayTime2, true);
                    bullet.GetComponent<SkillSystem>().SkillRemoveCollider(delayTime2 + 0.2f);
                    break;
            }
        }
        #endregion
        // These tweaks change ssp or the transform, so they must run before Start_CircleSkill
        // reads ssp below.
        switch (skillID)
        {
            case 1003:
            case 2102:
                bullet.GetComponent<SkillSystem>().DelayActiveSkill(1f, false);
                break;
            case 1101:
                bullet.GetComponent<SkillSystem>().SkillRemoveCollider(0.5f);
                break;
            case 6009:
                bullet.GetComponent<SphereCollider>().enabled = true;
                bullet.GetComponent<SkillSystem>().SkillRemoveCollider(0.1f);
                break;
            case 3101:
                ssp.targetDir = paraData.targetPos;
                ssp.targetPos = paraData.skillAngle;
                // Skill 3101 replaces the configured stay time with 4 s. Step 1 deals continuous
                // hits every 0.2 s and switches to a single hit at 2.8 s.
                ssp.stayTime = 4;
                if (paraData.step == 1)
                {
                    ssp.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
                    ssp.intervalTime = 0.2f;
                    bullet.GetComponent<SkillSystem>().SkillChangeDamageType(2.8f, SkillDamageType.Skill_Once);
                }
                break;
            case 4007:
                float destroyTime = 1.5f;
                bullet.GetComponent<SkillSystem>().SkillChangeDamageType(destroyTime + 3f, SkillDamageType.Skill_Once);
                bullet.GetComponent<SkillSystem>().DelayActiveSkill(destroyTime, false);
                break;
            case 6004:
                bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                // Replaces the scale set earlier, doubling it for 6004.
                bullet.transform.localScale = Vector3.one * 2f * adjustSizeRate * paraData.adjustScale;
                bullet.GetComponent<SkillSystem>().DelayActiveSkill(0.2f, false);
                bullet.GetComponent<SkillSystem>().SkillRemoveCollider(1f);
                break;
            case 6001:
                bullet.transform.localScale = Vector3.one;
                // Reparented under characterAni so the effect follows the model. The height comes
                // from bulletShotPoint_T, while x and z come from this object.
                bullet.transform.SetParent(playerCtrl.characterAni.transform);
                bullet.transform.position = new Vector3(transform.position.x, playerCtrl.bulletShotPoint_T.position.y, transform.position.z);
                bullet.transform.rotation = playerCtrl.characterAni.transform.rotation;
                break;
            case 6108:
                bullet.transform.localScale = Vector3.one;
                bullet.transform.SetParent(playerCtrl.characterAni.transform);
                bullet.transform.position = new Vector3(transform.position.x, playerCtrl.bulletShotPoint_T.position.y, transform.position.z);
                bullet.transform.rotation = Quaternion.Euler(paraData.skillAngle);
                // For 6108, skillAngle drives both the rotation and ssp.targetDir.
                ssp.targetDir = paraData.skillAngle;
                break;
            case 7005:
                bullet.transform.rotation = playerCtrl.characterAni.transform.rotation;
                bullet.GetComponent<SkillSystem>().SetSkillEffectDelayDestroy(0.5f);
                break;
        }
        // Starts the object with the fully adjusted parameters.
        bullet.GetComponent<SkillSystem>().Start_CircleSkill(ssp);
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(skillID);
        // Skills 1003 and 2102 get no effect list on the object. Skills 6103 and 6009 skip the
        // self check here, and 6009 already did it in SkillActionLocal.
        if (skillID != 1003 && skillID != 2102)
        {
            bullet.GetComponent<SkillSystem>().SetEffect(seList);
        }
        if (skillID != 6103 && skillID != 6009)
            playerCtrl.SkillEffectSelfCheck(seList);
        //长时间技能增加过程中断方法
        if (skillID == 7004)//极寒冰柱
        {
            // Adds a handler for skill 7004 that stops its sound. It returns the captured object
            // to the pool only if the object is still active, because it may already have been
            // recycled.
            playerCtrl.continueSkillBreakOffCallback += () =>
            {
                MgrMusic.Instance.SoundStopByID(skillID);
                if (bullet.activeSelf)
                {
                    bullet.GetComponent<PoolTick>().DestorySelf();
                }
            };
        }
        // bulletDic groups every spawned SkillSystem by skill ID, and the list is created on the
        // first cast of an ID.
        if (!playerCtrl.bulletDic.ContainsKey(skillID))
        {
            List<SkillSystem> _skilllist = new List<SkillSystem>();
            _skilllist.Add(bullet.GetComponent<SkillSystem>());
            playerCtrl.bulletDic.Add(skillID, _skilllist);
        }
        else
        {
            playerCtrl.bulletDic[skillID].Add(bullet.GetComponent<SkillSystem>());
        }
    }

    [SkipRename]
    IEnumerator Skill_6009_Delay(SkillParameterData paraData)
    {
        // Slides this object to the target's x and z at the caster's height. A jump power of zero
        // with one jump over 0.5 s, linear, gives a straight move. The RPC is sent only after the
        // 0.5 s wait, so the spawn point is the position reached.
        Vector3 targetPos = new Vector3(paraData.targetPos.x, playerCtrl.transform.position.y, paraData.targetPos.z);
        transform.DOJump(targetPos, 0.0f, 1, 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f);
        paraData.bornV3 = playerCtrl.transform.position;               // 出生点改变成自身
        playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(paraData.ToJson()));
    }

    [SkipRename]
    IEnumerator Skill_1101_Delay(SkillParameterData paraData)
    {
        // Unlike 6009, the RPC goes out first, at the start position. The caster is then pushed
        // along the reverse of WalkingDir_T.forward for 0.5 s, one ConstraintMove per frame. The
        // direction is fixed at the start.
        paraData.bornV3 = playerCtrl.transform.position;               // 出生点改变成自身
        playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(paraData.ToJson()));
        float jumpTime = 0.5f;
        Vector3 dir = -playerCtrl.WalkingDir_T.forward;
        while (jumpTime > 0)
        {
            jumpTime -= Time.deltaTime;
            playerCtrl.ConstraintMove(dir, 3, true);
            yield return new WaitForEndOfFrame();
        }
    }
    #endregion
}
