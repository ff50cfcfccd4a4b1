/*
 * Runs continuous, channelled skills that are attached to the caster's shot point. There is no
 * local pre-step. SkillActionFromRPC either stops the running skill when step is 2 or higher, or
 * it builds a SkillSystemPara whose lifetime is the table's skillContinueTime. In that second case
 * it spawns the pool object under bulletShotPoint_T, starts it and attaches the skill's effects.
 * It then adds a break-off handler that stops the sound and returns the object to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillEvent_ContinueSK : BaseSkillEvent
{
    public SkillEvent_ContinueSK() : base() { }
    #region      技能表现
    /// <summary>
    /// Does nothing, so all of the behaviour happens on the broadcast path.
    /// </summary>
    public override void SkillActionLocal(SkillParameterData paraData=null)
    {
    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        // Step 2 or above stops the channel, and lower steps start it.
        if (paraData.step >= 2)
        {
            playerCtrl.Base_ContinueSkillStop();
            return;
        }
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skillID);
        if (_refSkillInfo == null)
        {
            DebugGame.LogError("技能" + skillID + "未找到表的配置扩展信息!");
            return;
        }
        SkillSystemPara ssp = new SkillSystemPara();
        ssp.sideID = playerCtrl.SideID;
        // Uses the same damage formula as the circle skills: the base value plus ceil(rate × max
        // AP converted to int).
        ssp.damage = _refSkillInfo.skillValue + Mathf.CeilToInt(_refSkillInfo.skillValueRate * (int)playerCtrl.ppData.playerMaxAp);
        ssp.hitType = HitPoolType.SKILL_ID_2001;
        ssp.skillDamageType = SkillDamageType.Skill_AreaContinueHit;
        ssp.targetPos = paraData.targetPos;
        ssp.stayTime = _refSkillInfo.skillContinueTime;
        ssp.shotPC = playerCtrl;
        ssp.skillID = skillID;
        ssp.damageRate = paraData.damageRate;
        Vector3 adjustV3 = Vector3.zero;
        // Defaults for IDs with no case below: the 1005 pool object, the 2001 hit type, no offset
        // and an unset interval.
        WeaponPoolType wpType = WeaponPoolType.SKILL_ID_1005;
        float adjustSizeRate = 1;
        PlayerPrivateData _castppData = RoomDataManager.instance.GetPlayerDataByPlayerId(paraData.playerID);
        if (_castppData != null)
        {
            // Scale compensation: it is divided by the caster's playerScaleRate, or stays 1 when
            // no player data is found.
            adjustSizeRate /= _castppData.playerScaleRate;
        }
        switch (skillID)
        {
            case 1005:
                wpType = WeaponPoolType.SKILL_ID_1005;
                ssp.hitType = HitPoolType.SKILL_ID_1005; 
                ssp.intervalTime = 0.2f;
                adjustV3 = new Vector3(0, 1f, 0);
                break;
            case 2008:
                wpType = WeaponPoolType.SKILL_ID_2008;
                ssp.hitType = HitPoolType.SKILL_ID_2008;
                ssp.intervalTime = 0.2f;
                adjustV3 = new Vector3(0, 1f, 0);
                break;
            case 3103:
                wpType = WeaponPoolType.SKILL_ID_3103;
                ssp.hitType = HitPoolType.SKILL_ID_3103;
                ssp.intervalTime = 0.2f;
                adjustV3 = new Vector3(0, 0.26f, 0);
                break;
        }
        // Parented to the shot point. The local position is then 0.2 back plus the skill offset.
        // For example, 1005 gives (0,1,-0.2).
        GameObject bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(wpType, null), playerCtrl.bulletShotPoint_T, -1, new Vector3(0,0,0), playerCtrl.bulletShotPoint_T.position);
        bullet.transform.localPosition = new Vector3(0, 0, -0.2f) + adjustV3;
        // Takes the model's world rotation, then the scale as adjustSizeRate times
        // paraData.adjustScale.
        bullet.transform.rotation = playerCtrl.characterAni.transform.rotation;
        bullet.transform.localScale = Vector3.one * adjustSizeRate * paraData.adjustScale;
        bullet.GetComponent<SkillSystem>().Start_CircleSkill(ssp);
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(skillID);
        bullet.GetComponent<SkillSystem>().SetEffect(seList);
        playerCtrl.SkillEffectSelfCheck(seList);
        //长时间技能增加过程中断方法
        playerCtrl.continueSkillBreakOffCallback += () =>
        {
            MgrMusic.Instance.SoundStopByID(skillID);
            if (bullet.activeSelf)
            {
                bullet.GetComponent<PoolTick>().DestorySelf();
            }
        };
    }
    #endregion
}
