/*
 * Skill handlers derived from BaseSkillEvent, each turning one cast into pooled effect or damage
 * objects on every client. Casting usually has two halves: SkillActionLocal runs on the casting
 * client, fills a SkillParameterData and broadcasts it through the Photon RPC "RPC_SkillAction" to
 * all clients, and SkillActionFromRPC then runs everywhere with that data. Most damage handlers
 * start a coroutine that waits the configured attack delay (no wait when the cast is reflected),
 * take an object from WeaponPool and hand it a SkillSystemPara whose base damage is skillValue +
 * ceil(skillValueRate * playerMaxAp). Spawned SkillSystem components are recorded in
 * playerCtrl.bulletDic under their skill id. Other handlers teleport the caster, reset cooldowns,
 * launch a tracing object, or apply self buffs, and one keeps position and effect state on the
 * component between the two steps of a cast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Photon.Pun;
using UnityEngine;

/*** 脚本挂载类型：所有Beast角色的AOE技能（如AOE+弹道、AOE+减速BUFF等）*/

/// <summary>
/// 用法描述：重型狂暴 
/// 客户端于表现、数据交互层，所有表现应绑在【BaseSkillEvent】派生类上，而非直接挂载到PlayerCtrl上
/// </summary>
public class SkillEvent_ID1002 : BaseSkillEvent//狂暴（只是为了俯视角适配）         
{

    /// <summary>
    /// Left empty, so this skill does nothing on the casting client; all of its work happens in
    /// SkillActionFromRPC with parameters supplied by whoever invokes it.
    /// </summary>
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        // Runs as a coroutine on this component so the configured attack delay can be waited out
        // before anything spawns.
        base.StartCoroutine(IE_SkillAction(paraData));
    }

	[Beebyte.Obfuscator.SkipRenameAttribute]
	private IEnumerator IE_SkillAction(SkillParameterData paraData)
	{
        //读配置
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skillID);
        if (_refSkillInfo == null)
        {
            DebugGame.LogError("技能" + skillID + "未找到相应的表的技能扩展信息");
        }
        //技能动画、粒子播放，开始读条
        if (paraData.isReflect)
        {
            // WaitForSeconds(0) still yields, so a reflected cast spawns on a later frame rather
            // than within this call.
            yield return new WaitForSeconds(0);//被反弹时无读条
        }
        else
        {
            yield return new WaitForSeconds(_refSkillInfo.skillAttackDelayTimes);
        }
        //技能动画、粒子播放，开始读条
        SkillSystemPara SSP = new SkillSystemPara();
        SSP.skillDamageType = SkillDamageType.Skill_Bullet;
        SSP.hitType = HitPoolType.SKILL_ID_1002;
        SSP.needFly = true;
        SSP.skillID = skillID;
        SSP.sideID = playerCtrl.SideID;
        SSP.hitTimes = 1;
        SSP.speed = new Vector3(0f, 0f, paraData.moveSpeedEveryFrame);//0.6f
        SSP.stayTime = 3f;
        SSP.shotPC = playerCtrl;//技能归属
        // Base damage: for example skillValue 100, skillValueRate 0.5 and playerMaxAp 250 give 100
        // + ceil(125) = 225.
        SSP.damage = (ObscuredInt)(_refSkillInfo.skillValue + Mathf.CeilToInt(_refSkillInfo.skillValueRate * (int)playerCtrl.ppData.playerMaxAp));
        SSP.damageRate = paraData.damageRate;

        //被反射则修改伤害用的FackDamage
        SSP.damage = (ObscuredInt)Mathf.RoundToInt((int)SSP.damage * (float)SSP.damageRate);
        // Replaces the 3 seconds assigned above, so the duration always comes from the RPC data.
        SSP.stayTime = paraData.stayTime;//技能攻击时长

        float r = paraData.radius;
        float x0 = paraData.bornV3.x;
        // Projectiles spawn 0.3 below the height of the given birth point.
        float y0 = paraData.bornV3.y - 0.3f;
        float z0 = paraData.bornV3.z;

        // Converts center into an angle measured from +x toward +z, as used by the cos/sin
        // placement below: center 0 gives 90 (pointing along +z) and center 90 gives 0 (along +x).
        int centerAngle = Adjust360Angle(360 - (paraData.center - 90));//计算根数据得出中心
        // The fan spans width degrees on each side of the center.
        int startAngle = centerAngle - paraData.width;//起点位置
        int endAngle = centerAngle + paraData.width;//结束位置
        // The first spoke sits half a step inside the start; distance is an integer here, so an
        // odd step such as 25 offsets by 12.
        float angle = startAngle + paraData.distance / 2;//开始放的位置
        // Degrees to radians for Mathf.Cos/Sin.
        float hudu = angle * Mathf.PI / 180;//放技能的偏向
        long instanceId = paraData.instanceID;
        //获取Buff list
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(skillID);
        playerCtrl.SkillEffectSelfCheck(seList);
        // Example: center angle 90, width 30, distance 20 gives start 60 and end 120, so i takes
        // 70, 90 and 110 and three projectiles spawn symmetric about the center; distance must be
        // positive or i never advances. The counter only bounds the loop, the actual angle is
        // tracked separately in angle and hudu.
        for (int i = startAngle + paraData.distance / 2; i < endAngle + paraData.distance / 2; i += paraData.distance)
        {

            float x = x0 + r * Mathf.Cos(hudu);
            float z = z0 + r * Mathf.Sin(hudu);
            // Overwrites the caller's bornV3 each pass so the pool gets this spoke's position.
            paraData.bornV3 = new Vector3(x, y0, z);

            GameObject skillObj = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_1002, paraData),
                playerCtrl.effectStay_T, 3, Vector3.zero, Vector3.zero);
            // Yaw 90 - angle turns the math angle back into a heading, so each projectile faces
            // outward along its own spoke, the same direction as its offset from the center.
            skillObj.transform.rotation = Quaternion.Euler(0, -angle + 90, 0);
            skillObj.transform.localScale = Vector3.one * paraData.adjustScale;
            skillObj.transform.position = paraData.bornV3;
            // Spokes get consecutive instance ids starting at paraData.instanceID.
            SSP.instanceID = instanceId;
            skillObj.GetComponent<SkillSystem>().StartMove(SSP);
            skillObj.GetComponent<SkillSystem>().SetEffect(seList);
            // bulletDic keeps every live SkillSystem of a skill id; the list is created the first
            // time the id is seen.
            if (playerCtrl.bulletDic.ContainsKey(skillID))
            {
                playerCtrl.bulletDic[skillID].Add(skillObj.GetComponent<SkillSystem>());
            }
            else
            {
                List<SkillSystem> sslist = new List<SkillSystem>();
                sslist.Add(skillObj.GetComponent<SkillSystem>());
                playerCtrl.bulletDic.Add(skillID, sslist);
            }

            // Advances to the next spoke; hudu must be recomputed since the position uses radians.
            angle += paraData.distance;
            hudu = angle * Mathf.PI / 180;
            instanceId++;
        }

    }
    /// <summary>
    /// 调整角度至0~359
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    private int Adjust360Angle(int angle)
    {
        // Folds an angle into range, for example 450 becomes 90, 720 becomes 0 and -30 becomes
        // 330.
        if (angle >= 360)
        {
            //角度大于360时，进行取余处理
            return angle % 360;
        }

        if (angle < 0)
        {
            //角度小于0时，计算补余
            return 360 + (angle % 360);
        }

        return angle;
    }

}

/// <summary>
/// 用法描述：尸鬼陆行兽（貌似该类型技能的AOE技能为客户端指哪打哪)         
/// 客户端于表现、数据交互层，所有表现应绑在【BaseSkillEvent】派生类上，而非直接挂载到PlayerCtrl上
/// </summary>
public class SkillEvent_ID1007 : BaseSkillEvent//尸鬼陆行兽         
{

    /// <summary>
    /// Empty like the other RPC-only handlers; the area is created only when SkillActionFromRPC
    /// runs.
    /// </summary>
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        base.StartCoroutine(IE_SkillAction(paraData));
    }

	[Beebyte.Obfuscator.SkipRenameAttribute]
	private IEnumerator IE_SkillAction(SkillParameterData paraData)
	{
        //读配置
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(1007);
        if (_refSkillInfo == null)
        {
            DebugGame.LogError("技能1007未找到表的配置扩展信息!");
        }

        float delayTime = _refSkillInfo.skillAttackDelayTimes;
        // Unlike the other delayed handlers, this one waits the full delay even for reflected
        // casts.
        yield return new WaitForSeconds(delayTime);

        //播放特效
        WeaponPoolType wpType = WeaponPoolType.SKILL_ID_1007;
        float adjustSizeRate = 1.0f;
        int damage = _refSkillInfo.skillValue + Mathf.CeilToInt(_refSkillInfo.skillValueRate * (int)playerCtrl.ppData.playerMaxAp);

        //调边参数
        Transform parent_T = playerCtrl.effectStay_T;
        // Offset downward by the caster's scale rate, applied to the birth point below.
        Vector3 adjustV3 = new Vector3(0f, -1.0f * playerCtrl.ppData.playerScaleRate, 0f);

        //特效持续时间
        float skillDeatroyTime = paraData.stayTime;

        //构建SSP
        SkillSystemPara SSP = new SkillSystemPara();

        SSP.skillID = skillID;
        SSP.sideID = playerCtrl.SideID;
        SSP.shotPC = playerCtrl;//技能归属
        SSP.isReflected = paraData.isReflect;
        SSP.instanceID = paraData.instanceID;
        SSP.damageRate = (ObscuredFloat)paraData.damageRate;
        // Same base formula as the other handlers, then scaled by damageRate on the next step.
        SSP.damage = (ObscuredInt)(_refSkillInfo.skillValue + Mathf.CeilToInt(_refSkillInfo.skillValueRate * (int)playerCtrl.ppData.playerMaxAp));
        //被反射则修改伤害用的FackDamage
        SSP.damage = (ObscuredInt)Mathf.RoundToInt((int)SSP.damage * (float)SSP.damageRate);

        // GetGO receives null here instead of paraData, and -1 is passed as the third argument;
        // the area's duration is given later to Start_CircleSkill.
        GameObject bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(wpType, null),
                                                    parent_T, -1f, Vector3.zero, transform.position);

        //方向和调整高度
        bullet.transform.position = paraData.bornV3 + adjustV3;
        // Divides the lowered height by playerScaleRate, e.g. bornV3.y 3 with scale rate 2 gives
        // (3 - 2) / 2 = 0.5; the rate must be nonzero.
        bullet.transform.position = new Vector3(bullet.transform.position.x, bullet.transform.position.y / playerCtrl.ppData.playerScaleRate, bullet.transform.position.z);
        bullet.transform.localScale = Vector3.one * adjustSizeRate * paraData.adjustScale;

        //添加buff特效
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(skillID);

        //设置参数
        bullet.GetComponent<FireSmokeSystem>().SSP = SSP;
        bullet.GetComponent<FireSmokeSystem>().SetEffect(seList);
        // The area is tagged with the caster's playerID from the RPC data.
        bullet.GetComponent<FireSmokeSystem>().AreaNumber = paraData.playerID;
        bullet.GetComponent<FireSmokeSystem>().fromPC = playerCtrl;
        //执行
        bullet.GetComponent<FireSmokeSystem>().Start_CircleSkill(skillDeatroyTime, playerCtrl.SideID, 0.2f);

    }
}
/// <summary>
/// ID2003:陆行兽甩尾攻击    
/// 客户端于表现、数据交互层，所有表现应绑在【BaseSkillEvent】派生类上，而非直接挂载到PlayerCtrl上
/// </summary>
public class SkillEvent_ID2003 : BaseSkillEvent//陆行兽甩尾攻击
{

    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        base.StartCoroutine(IE_SkillAction(paraData));
    }

	[Beebyte.Obfuscator.SkipRenameAttribute]
	private IEnumerator IE_SkillAction(SkillParameterData paraData)
	{

        // Defaults for 2003; the switch below swaps the pool types and base scale when the
        // component serves 7001.
        WeaponPoolType wpType = WeaponPoolType.SKILL_ID_2003;
        HitPoolType hpType = HitPoolType.SKILL_ID_2003;
        SkillDamageType sdType = SkillDamageType.Skill_Once;
        float adjustScale = 4f;

        switch (skillID)
        {
            case 7001:
                //ID7001野牛圈攻击
                wpType = WeaponPoolType.SKILL_ID_7001;
                hpType = HitPoolType.SKILL_ID_7001;
                adjustScale = 1.0f;
                break;
        }

        //读配置
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skillID);
        if (_refSkillInfo == null)
        {
            DebugGame.LogError("技能" + skillID + "未找到表的配置扩展信息!");
        }

        //技能动画、粒子播放，开始读条
        if (paraData.isReflect)
        {
            yield return new WaitForSeconds(0);//被反弹时无读条
        }
        else
        {
            yield return new WaitForSeconds(_refSkillInfo.skillAttackDelayTimes);
        }

        GameObject bullet = null;
        // Spawns at bornV3 with stayTime as its lifetime argument.
        bullet = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(wpType, paraData), playerCtrl.effectStay_T, paraData.stayTime, Vector3.zero, paraData.bornV3);

        // Base damage is stored unscaled; damageRate travels separately in ssp.damageRate instead
        // of being folded in as 1002 and 1007 do.
        int _damage = _refSkillInfo.skillValue + Mathf.CeilToInt(_refSkillInfo.skillValueRate * (int)playerCtrl.ppData.playerMaxAp);
        SkillSystemPara ssp = new SkillSystemPara();
        ssp.speed = new Vector3(0f, 0f, paraData.moveSpeedEveryFrame);//0.2f
        ssp.sideID = playerCtrl.SideID;
        ssp.damage = (ObscuredInt)_damage;
        ssp.hitType = hpType;
        ssp.skillDamageType = sdType;
        ssp.targetPos = paraData.targetPos;
        ssp.needFly = true;
        ssp.skillID = skillID;
        // 0.1 for 2003, raised to 0.2 for 7001 by the switch below.
        ssp.intervalTime = 0.1f;
        ssp.instanceID = paraData.instanceID;
        ssp.isReflected = paraData.isReflect;
        ssp.damageRate = (ObscuredFloat)paraData.damageRate;
        ssp.stayTime = paraData.stayTime;//技能攻击时长

        switch (skillID)
        {
            case 7001:
                //ID7001野牛圈攻击
                ssp.intervalTime = 0.2f;
                break;
        }

        //技能归属
        ssp.shotPC = playerCtrl;
        // Final scale is the base scale times the RPC scale, e.g. 4 * 1.5 = 6 for 2003 and 1.0 *
        // 1.5 = 1.5 for 7001.
        bullet.transform.localScale = Vector3.one * adjustScale * paraData.adjustScale;


        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(skillID);
        bullet.GetComponent<SkillSystem>().SetEffect(seList);

        // The object is registered and given its effects before the circle skill starts.
        if (playerCtrl.bulletDic.ContainsKey(skillID))
        {
            playerCtrl.bulletDic[skillID].Add(bullet.GetComponent<SkillSystem>());
        }
        else
        {
            List<SkillSystem> sslist = new List<SkillSystem>();
            sslist.Add(bullet.GetComponent<SkillSystem>());
            playerCtrl.bulletDic.Add(skillID, sslist);
        }
        bullet.GetComponent<SkillSystem>().Start_CircleRoundSkill(ssp);
        //野牛圈随大小变化
        if (skillID == 7001)
        {
            // Only 7001 grows its collider over time after starting, using arguments 0.1 and 1.5.
            bullet.GetComponent<SkillSystem>().ColliderChangeScaleWithTime(0.1f, 1.5f);
        }
    }
}





/// <summary>
/// 用法描述：噗鲁托射击动画
/// 客户端于表现、数据交互层，所有表现应绑在【BaseSkillEvent】派生类上，而非直接挂载到PlayerCtrl上
/// </summary>
public class SkillEvent_ID4001 : BaseSkillEvent//ID4001噗鲁托射击 
{

    /// <summary>
    /// Target choice is made only on the casting client and sent inside the RPC, so every client
    /// uses the same target id.
    /// </summary>
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
        //以下工作不能再客户端细分，必须打包
        //找到最近的其他阵营玩家
        Transform nearOtherTeam_T = RoomDataManager.instance.GetNearOtherTeamPlayerTrans(playerCtrl);
        if (nearOtherTeam_T == null)
        {
            // "0" is sent as the target id when no player of another side is found.
            paraData.targetPlayerID = "0";
        }
        else
        {
            string ownerID = nearOtherTeam_T.GetComponent<PlayerCtrl>().OwnerID;
            // Short ids are logged but still sent as the target.
            if (ownerID.Length < 3)
            {
                DebugGame.LogError("未找到同阵营玩家");
            }
            paraData.targetPlayerID = ownerID;
        }
        // RpcTarget.All includes the sender, so the caster also runs SkillActionFromRPC with this
        // data.
        playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, paraData.ToJson().ToStringForJS());
    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        // Waits the attack delay in a coroutine, then hands the table row and RPC data to BuildFx.
        base.StartCoroutine(DelaySkillAction(paraData));
    }

	[Beebyte.Obfuscator.SkipRenameAttribute]
	private IEnumerator DelaySkillAction(SkillParameterData paraData)
    {
        //读配置
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(4001);
        if (_refSkillInfo == null)
        {
            DebugGame.LogError("技能" + 4001 + "未找到相应的表的技能扩展信息");
        }
        //技能动画、粒子播放，开始读条
        if (paraData.isReflect)
        {
            yield return new WaitForSeconds(0);//被反弹时无读条
        }
        else
        {
            yield return new WaitForSeconds(_refSkillInfo.skillAttackDelayTimes);
        }
        BuildFx(_refSkillInfo,paraData);
    }


    private void BuildFx(RefSkillInfo _refSkillInfo, SkillParameterData paraData)
    {

    }


}

/// <summary>
/// ID6002:明神传送移步
/// </summary>
public class SkillEvent_ID6002 : BaseSkillEvent//明神传送移步
{
    /// <summary>
    /// Ignores the incoming paraData and sends a new one holding only skillID and the computed
    /// teleport point.
    /// </summary>
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
        SkillParameterData spdLocal = new SkillParameterData();
        spdLocal.skillID = this.skillID;
        // The destination is computed once here, so every client moves the caster to the same
        // point.
        spdLocal.targetPos = GetFlashPoint();

        //技能BFU
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(6002);//--SkillEffectConfig
        // Self-applied effects are checked on the casting client before the broadcast.
        playerCtrl.SkillEffectSelfCheck(seList);

        playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, spdLocal.ToJson().ToStringForJS());
    }


    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        //本地玩家自己的角色，加上震动
        if (playerCtrl != null && playerCtrl == PlayerCtrl.LocalPlayerInstance)
        {
            FollowTarget.instance.AtkShake(paraData.skillID, FollowTarget.SkillShakeType.Fire);
        }
        // The departure effect is created at the current position, before the move below.
        playerCtrl.CreateOneAttackEffect(AttackPoolType.ATK_SKILL_ID_6002, transform.position, 1.0f);

        //参数化
        Vector3 tempV3 = transform.position;
        // The teleport itself: this component's transform is set directly to the broadcast point.
        transform.position = paraData.targetPos;

        //瞬间移动线特效
        GameObject effect = WeaponPool.instance.GetHitGO(HitPoolType.SKILL_ID_6002);
        effect.transform.SetParent(playerCtrl.effectStay_T);
        effect.transform.localScale = Vector3.one;
        // The line starts at the old position but at the shot point's height, matching the target
        // height used by the coroutine.
        effect.transform.position = new Vector3(tempV3.x, playerCtrl.bulletShotPoint_T.position.y, tempV3.z);
        // The coroutine pulls the line toward the caster each frame until it arrives, then returns
        // it to the pool.
        StartCoroutine(Skill16_Flash_LineEffect(effect.transform));
    }

	[Beebyte.Obfuscator.SkipRenameAttribute]
	private IEnumerator Skill16_Flash_LineEffect(Transform effect_T)
    {
        //位置始终在射击方向
        Vector3 target = new Vector3(transform.position.x, playerCtrl.bulletShotPoint_T.position.y, transform.position.z);//特效逼近某位置自动销毁

        // Each frame closes 30% of the remaining gap; a 10-unit gap to a still target drops below
        // 0.5 after 9 frames (10 * 0.7^9 ≈ 0.40).
        while (Vector3.Distance(effect_T.position, target) > 0.5f)
        {
            //移动方向和射击方向校正
            target = new Vector3(transform.position.x, playerCtrl.bulletShotPoint_T.position.y, transform.position.z);
            effect_T.position = Vector3.Lerp(effect_T.position, target, 0.3f);

            // One step per rendered frame; the 30% step is tied to frames, so a time-based wait
            // would change the pace.
            yield return new WaitForEndOfFrame();//不能改成纯秒的单位
        }
        // Returned to the pool immediately once close enough.
        effect_T.GetComponent<HitPoolTick>().DestorySelf(0);
    }

    public Vector3 GetFlashPoint()
    {
        RefSkillInfo _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(6002);
        // Range includes passive bonuses from FinalSkillRange.
        float skillRange = FinalSkillRange(_refSkillInfo);
        Vector3 shootingPoint = new Vector3(playerCtrl.bulletShotPoint_T.position.x, playerCtrl.transform.position.y, playerCtrl.bulletShotPoint_T.position.z);
        // Horizontal facing: the shot point is flattened to the caster's height before the
        // direction is taken.
        Vector3 shootingDir = (shootingPoint - playerCtrl.transform.position).normalized;//射击方向
        Vector3 ori = playerCtrl.transform.position;

        //如果射线检测到
        Vector3 targetEndPos = Vector3.zero;
        // Ideal destination: straight ahead by the full range.
        Vector3 personPlanTarget = playerCtrl.transform.position + shootingDir * skillRange;
        RaycastHit hit;
        //从传送点上方向下检测是否有墙
        if (Physics.SphereCast(personPlanTarget + new Vector3(0, 20f, 0), 0.4f, Vector3.down, out hit, 20f, 1 << LayerMask.NameToLayer("Wall")) == false)
        {
            return personPlanTarget;//如果传送点没有碰到墙，则完成
        }

        //如果是命中墙，自身（预计得到的）和碰撞点方向
        RaycastHit Wallhit;
        // Destination is inside a wall, so a ray is cast from the caster along the facing to find
        // the first wall in range.
        if (Physics.Raycast(ori, shootingDir, out Wallhit, skillRange, 1 << LayerMask.NameToLayer("Wall")))
        {
            targetEndPos = new Vector3(Wallhit.point.x, playerCtrl.transform.position.y, Wallhit.point.z);//墙和外侧站立点

            // Pulled 0.3 back toward the caster so the point is not on the wall face.
            targetEndPos += (-shootingDir * 0.3f);//墙上沿偏移处理

            //防止释放点在Wall的外侧
            if (Wallhit.transform.CompareTag("Wall"))
            {
                RaycastHit FinalCorrect;
                // Steps back from the ideal point by 0, 0.3, … 1.5 units and takes the first spot
                // with no wall below; if all six fail, the wall-side point from above is kept.
                for (int i = 0; i < 6; i++)
                {
                    //每次往回退一段再检测
                    Vector3 everyOffsetDir = -shootingDir * i * 0.3f;
                    if (Physics.SphereCast(personPlanTarget + new Vector3(0, 20f, 0) + everyOffsetDir, 0.4f, Vector3.down, out FinalCorrect, 20f, 1 << LayerMask.NameToLayer("Wall")) == false)
                    {
                        targetEndPos = personPlanTarget + everyOffsetDir ;//如果传送点没有碰到墙，则完成
                        break;
                    }
                }
            }
        }
        else
        {
            // A wall was found from above but not along the ray, so the ideal point is used.
            targetEndPos = personPlanTarget;//没有发生碰撞，用理想Pos
        }

        // The result is always placed at the caster's current height.
        targetEndPos = new Vector3(targetEndPos.x, playerCtrl.transform.position.y, targetEndPos.z);

        //传回瞬移目标点---------------------------------------
        return targetEndPos;
    }

    /// <summary>
    /// 计算最终技能距离（含被动加成）
    /// </summary>
    /// <param name="_refSkillInfo"></param>
    /// <returns></returns>
    private float FinalSkillRange(RefSkillInfo _refSkillInfo)
    {
        // Base range from the table.
        float skillRange = _refSkillInfo.skillRange;

        //-------s1.计算被动buff加成---------
        //被动技能Id列表
        int bufferRate = 0;
        // Counts how many times this skill id appears in the passive list; each repeat selects the
        // next bonus entry.
        for (int i = 0; i < playerCtrl.ppData.passiveSkillIdList.Count; i++)
        {
            if (playerCtrl.ppData.passiveSkillIdList[i] == _refSkillInfo.skillId)
            {
                bufferRate++;
            }
        }

        //-------s2.对使用次数前端计算---------
        //技能当前倍率：配置文件解析-
        if (bufferRate > 0 && _refSkillInfo.skillLevelUpDistance != null)
        {
            // Bonus factors are '|' separated; entry count - 1 is used, e.g. "1.2|1.5|1.8" with
            // the id listed twice gives 1.5 * range.
            string[] sArray = _refSkillInfo.skillLevelUpDistance.Split(new char[1] { '|' });
            // A string with a single entry gives no bonus.
            if (sArray.Length > 1)
            {
                DebugGame.Log("触发技能距离加成，加成比例为：" + sArray[bufferRate - 1], DebugColor.Yellow);
                // Example: base range 10 with factor 1.5 gives 15; results are clamped to 0..600.
                skillRange = Mathf.Clamp(float.Parse(sArray[bufferRate - 1]) * skillRange, 0, 600);
            }
        }

        return skillRange;
    }



}

/// <summary>
/// 重置所有技能冷却并播放特效
/// </summary>
public class SkillEvent_ID6006 : BaseSkillEvent
{
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
        // Cooldowns are reset only on the casting client, through its button registry, before the
        // effect is broadcast.
        PlayerButtonEventReg.instance.ResetAllSkillCDTime();
        SkillParameterData spdLocal = new SkillParameterData();
        spdLocal.skillID = this.skillID;
        // The effect lasts 1 second on every client, read back as paraData.stayTime in
        // SkillActionFromRPC.
        spdLocal.stayTime = 1;

        playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, spdLocal.ToJson().ToStringForJS());

    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        AttackPoolType apt = AttackPoolType.ATK_SKILL_ID_6006;

        //本地玩家自己的角色，加上震动
        if (playerCtrl != null && playerCtrl == PlayerCtrl.LocalPlayerInstance)
        {
            FollowTarget.instance.AtkShake(paraData.skillID, FollowTarget.SkillShakeType.Fire);
        }
        // Plays at the caster's position on all clients, with camera shake only for the owner.
        playerCtrl.CreateOneAttackEffect(apt, playerCtrl.transform.position, paraData.stayTime);
    }

}

/// <summary>
/// 用法描述：淑芬跟随技能
/// 客户端于表现、数据交互层，所有表现应绑在【BaseSkillEvent】派生类上，而非直接挂载到PlayerCtrl上
/// </summary>
public class SkillEvent_ID6008 : BaseSkillEvent//ID6008淑芬的跟随技能
{
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
        //以下工作不能再客户端细分，必须打包
        string lowBloodAllay = RoomDataManager.instance.GetLowBloodPlayerID();
        // An id of one character or less is logged but still sent as the target.
        if (lowBloodAllay.Length <= 1)
        {
            DebugGame.Log("在方圆10米内未找到同阵营玩家", DebugColor.Null);
        }

        paraData.targetPlayerID = lowBloodAllay;
        playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, paraData.ToJson().ToStringForJS());
    }

    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        //技能系数------
        RefSkillInfo x_refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(6008);

        //传进去SKillSystem控制，最终本地验证
        SkillSystemPara SSP = new SkillSystemPara();
        SSP.skillDamageType = SkillDamageType.Skill_Trace;
        SSP.hitType = HitPoolType.SKILL_ID_6008;
        SSP.needFly = true;

        SSP.skillID = skillID;
        SSP.sideID = playerCtrl.SideID;
        SSP.hitTimes = 1;
        SSP.speed = new Vector3(0f, 0f, paraData.moveSpeedEveryFrame);
        // Replaced a few lines below by paraData.stayTime.
        SSP.stayTime = 3f;//大招时效，配置文件没有，硬编码
        SSP.shotPC = playerCtrl;//技能归属
        SSP.damage = (ObscuredInt)(x_refSkillInfo.skillValue + Mathf.CeilToInt(x_refSkillInfo.skillValueRate * (int)playerCtrl.ppData.playerMaxAp));
        SSP.damageRate = paraData.damageRate;
        SSP.instanceID = paraData.instanceID;
        SSP.stayTime = paraData.stayTime;//技能攻击时长


        // A non-positive duration is only logged; the object is still spawned.
        if (SSP.stayTime <= 0)
        {
            Debug.LogError("技能" + 6008 + "未配置技能销毁时间，请检查");
        }

        // Birth point is set to the caster's shot point before GetGO receives paraData.
        paraData.bornV3 = playerCtrl.bulletShotPoint_T.position;

        //生成淑芬
        GameObject skill6008OBJ = playerCtrl.CreateOneObj(WeaponPool.instance.GetGO(WeaponPoolType.SKILL_ID_6008, paraData),
          playerCtrl.effectStay_T, -1, Vector3.zero, playerCtrl.bulletShotPoint_T.position);

        // Faces the same way as the caster's character model.
        skill6008OBJ.transform.rotation = playerCtrl.characterAni.transform.rotation;
        skill6008OBJ.GetComponent<SkillSystem>().tracePlayerID = paraData.targetPlayerID;//Trace选手格式（PlayerAvatar脚本中记录）
        // Resolved on each client from the broadcast id; the as cast yields null when the returned
        // object is not a PlayerCtrl.
        skill6008OBJ.GetComponent<SkillSystem>().tracePlayer_T = RoomDataManager.instance.GetPlayerCtrl(paraData.targetPlayerID) as PlayerCtrl;

        //跟踪开始
        skill6008OBJ.GetComponent<SkillSystem>().StartMove(SSP);
        skill6008OBJ.transform.localScale = Vector3.one;//比例参数化
        //Buff
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(6008);
        skill6008OBJ.GetComponent<SkillSystem>().SetEffect(seList);
        // Registered under the fixed key 6008 rather than the component's skillID.
        if (playerCtrl.bulletDic.ContainsKey(6008))
        {
            playerCtrl.bulletDic[6008].Add(skill6008OBJ.GetComponent<SkillSystem>());
        }
        else
        {
            List<SkillSystem> sslist = new List<SkillSystem>();
            sslist.Add(skill6008OBJ.GetComponent<SkillSystem>());
            playerCtrl.bulletDic.Add(6008, sslist);
        }
    }
}

/// <summary>
/// 用法描述：多样化技能 
/// 客户端于表现、数据交互层，所有表现应绑在【BaseSkillEvent】派生类上，而非直接挂载到PlayerCtrl上
/// </summary>
public class SkillEvent_OnlyEffectSK : BaseSkillEvent//多样化技能
{
    /// <summary>
    /// The attack effect last created by SkillActionFromRPC, kept so 6102's second step can return
    /// the first step's effect to the pool.
    /// </summary>
    private GameObject tempSkillGO;
    /// <summary>
    /// Health recorded at step 1 of 6102.
    /// </summary>
    private int markHP = 0;
    /// <summary>
    /// Position recorded at step 1 of 6102 and restored at step 2, so the movement during the skill
    /// is undone on the casting client.
    /// </summary>
    private Vector3 markPos = Vector3.zero;
    public override void SkillActionLocal(SkillParameterData paraData = null)
    {
        //技能BFU
        List<SkillEffect> seList = playerCtrl.GetSelfSkillEffectList(skillID);//--SkillEffectConfig
        playerCtrl.SkillEffectSelfCheck(seList);
        // The selected type picks which entry of seList supplies the effect duration; cases that
        // don't set it keep this default.
        SkillEffectType setInSk = SkillEffectType.EffectSelfSpeed;

        switch (skillID)
        {
            case 2004:
                //减伤
                setInSk = SkillEffectType.DamageReduction;
                break;
            case 2101:
                //ID2101-特殊状态，无击中，只有过程，关键点：需要清除增伤和反伤BUFF；第二帧释放点：解除所有状态
                if (paraData != null && paraData.step == 1)
                {
                    setInSk = SkillEffectType.RecoverHP;
                }
                else if (paraData != null && paraData.step == 2)
                {
                    // Step 2 of 2101 asks every client to remove the 2101 buffs; the type stays at
                    // its default.
                    playerCtrl.photonView.RPC("RPC_RemoveSkillID_2101_Buff", RpcTarget.All);
                }
                break;
            case 3003://凸眼爸爸--反弹
                setInSk = SkillEffectType.Reflect;
                break;
            case 3104:
                setInSk = SkillEffectType.Reflect;
                break;
            case 4002://隐身
                setInSk = SkillEffectType.Invisible;
                break;
            case 6003://无敌
                setInSk = SkillEffectType.Invincible;
                break;
            case 6005://加速
                setInSk = SkillEffectType.EffectSelfSpeed;
                break;
            case 6105://加自身防减伤
                setInSk = SkillEffectType.Athanasy;
                break;


            case 6102://哀悼之刃，技能有位移，但是客户端不复制位移
                if (paraData != null && paraData.step == 1)
                {
                    // Step 1 of 6102 records health and position and sends the current position as
                    // bornV3.
                    markHP = playerCtrl.Health;
                    markPos = playerCtrl.transform.position;
                    paraData.bornV3 = playerCtrl.transform.position;
                }
                else if (paraData != null && paraData.step == 2)
                {
                    // Step 2 puts the caster back where step 1 started.
                    playerCtrl.transform.position = markPos;
                }
                break;
            default:
                DebugGame.Log("调用未配置技能的SkillActionLocal！请检查！skillID=" + skillID, DebugColor.Red);
                // Unknown ids stop here, so no RPC is sent.
                return;

        }

        //Buff持续时间
        float stayTime = 0;
        // The last entry whose type matches wins; with no match the duration stays 0.
        for (int i = 0; i < seList.Count; i++)
        {
            if (seList[i].effectType == setInSk)
            {
                stayTime = seList[i].effectTime;
            }
        }

        //临时方法，属性字段没有动态可传对象
        if (skillID == 2101 || skillID == 6105 || skillID == 6102 || skillID == 3104)
        {
            //使用表中的销毁时间作为持续时间
            RefSkillInfo x_refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(skillID);
            stayTime = x_refSkillInfo.skillDestroyTimes;

            if (skillID == 2101)
            {
                // For example a destroy time of 1.5 becomes 1.7.
                stayTime += 0.2f;//2101额外增加0.2秒
            }
        }

        // A zero duration is logged, but the RPC is still sent.
        if (stayTime <= 0)
        {
            DebugGame.LogError("特效技能未获得效果持续时间，请检查！skillID=" + skillID);
        }

        //技能执行
        SkillParameterData spdRPCself = new SkillParameterData();
        spdRPCself.skillID = skillID;
        spdRPCself.stayTime = stayTime;
        // Step and bornV3 are forwarded only when parameters were passed in; without them step
        // keeps the value of a new SkillParameterData.
        if (paraData != null)
        {
            spdRPCself.step = paraData.step;
            spdRPCself.bornV3 = paraData.bornV3;
        }
        playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, spdRPCself.ToJson().ToStringForJS());
    }


    public override void SkillActionFromRPC(SkillParameterData paraData)
    {
        // Default effect; a 6102 step other than 1 or 2 keeps it.
        AttackPoolType apt = AttackPoolType.ATK_SKILL_ID_3003;
        switch (skillID)
        {
            case 3003:
                apt = AttackPoolType.ATK_SKILL_ID_3003;
                break;
            case 3104:
                apt = AttackPoolType.ATK_SKILL_ID_3104;
                break;
            case 4002:
                apt = AttackPoolType.ATK_SKILL_ID_4002;
                break;
            case 2101:
                if (paraData.step == 1)
                {
                    apt = AttackPoolType.ATK_SKILL_ID_2101;
                }
                else
                {
                    // Step 2 of 2101 plays nothing on any client; its buff removal went through
                    // its own RPC.
                    return;//skip step2
                }
                break;
            case 6003:
                // 6003 plays the same effect as 6105.
                apt = AttackPoolType.ATK_SKILL_ID_6105;
                break;
            case 6105:
                apt = AttackPoolType.ATK_SKILL_ID_6105;
                break;
            case 6102:
                if (paraData.step == 1)
                {
                    apt = AttackPoolType.ATK_SKILL_ID_6102_1;
                }
                else if (paraData.step == 2)
                {
                    apt = AttackPoolType.ATK_SKILL_ID_6102_2;
                }
                break;
            default:
                DebugGame.Log("调用未配置技能的SkillActionLocal！请检查！skillID=" + skillID, DebugColor.Red);
                return;

        }

        //本地玩家自己的角色，加上震动
        if (playerCtrl != null && playerCtrl == PlayerCtrl.LocalPlayerInstance)
        {
            FollowTarget.instance.AtkShake(paraData.skillID, FollowTarget.SkillShakeType.Fire);
        }


        // The effect lasts the stayTime computed by the caster.
        GameObject go = playerCtrl.CreateOneAttackEffect(apt, playerCtrl.transform.position, paraData.stayTime);
        // Step 2 of 6102 returns step 1's effect to the pool and exits without storing the new
        // one, so this relies on both steps reaching the same component on each client.
        if (skillID == 6102 && paraData.step == 2)
        {
            if (tempSkillGO != null)
            {
                AttackPoolTick apth = tempSkillGO.GetComponent<AttackPoolTick>();
                apth.DestorySelf(0);
            }
            //第二段收技能曲线
            return;
        }

        if (skillID == 2101 && paraData.step == 1)
        {
            AttackPoolTick apth = go.GetComponent<AttackPoolTick>();
        }

        // Remembered so a later step 2 of 6102 can find it.
        tempSkillGO = go;

    }


}
