/*
 * Loads skill attribute rows from the refSkillInfo asset and finds one either by its id field or
 * by skillId. Both lookups scan refList in load order and return the first match, or null when
 * none matches. Add has no try/catch, so a parse failure reaches the caller, and InitLogout
 * empties the list so the next load starts fresh.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using SkillTrigger;
using System;

public class RefSkillInfoList : BaseRefDataSingleton<RefSkillInfoList>
{
	public List<RefSkillInfo> refList = new List<RefSkillInfo>();
	
	public void InitLogout()
	{
		refList.Clear();
	}
	
	protected override string AssetPath
	{
		get { return "refSkillInfo"; }
	}
	
	protected override void Add(string dt)
	{
        RefSkillInfo[] objs = JsonConvert.DeserializeObject<RefSkillInfo[]>(dt);

        refList.AddRange(objs);
    }
	
	//根据id获取数据源
	public RefSkillInfo GetRefSkillInfoById(int _id)
	{
		for (int i = 0; i < refList.Count; i++)
		{
			// This matches the id field, while GetRefSkillInfoBySkillId matches skillId; a row's
			// two values need not be equal, so passing one kind of id to the other method can find
			// the wrong row or none.
			if( refList[i].id == _id)
			{
				return refList[i];
			}
		}
		
		return null;
	}

    //根据技能id获取数据源
    public RefSkillInfo GetRefSkillInfoBySkillId(int _skillId)
    {
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].skillId == _skillId)
            {
                return refList[i];
            }
        }

        return null;
    }
}


	//技能属性表
	[Serializable]
	public class RefSkillInfo
	{
		public int id;//技能编号
		public int skillId;
		public int skillValue;//技能伤害值 = skillValue * AtkValue(英雄攻击力) + playerAtkValue(玩家攻击力)
		public float skillValueRate;//技能伤害倍数。某些技能不依赖于英雄攻击力这个伤害依据 如伤害技能
		public int skillTarget;//技能目标
		public int skillHitNum;//技能命中数量
		public float skillRange;//技能范围
		public float skillCDTimes;//技能冷却时间
		public float skillDestroyTimes;//技能摧毁时间
		public float skillAttackDelayTimes;//技能施放时间
		public bool skillDoNotMoveWhenAttack;//技能施放时是否可以移动
		public float skillContinueTime;//技能延续时间
		public string skillBuffTarget;//技能效果：例如增加buff持续时间 这步用暴力表示  //战士
		/// <summary>
		/// This field and the buff value, count, interval and time fields after it are raw strings;
		/// nothing in this file parses them.
		/// </summary>
		public string skillBuffEffectList;//技能buff效果id
		public string skillBuffEffectValue;//技能buff效果值
		public string skillBuffEffectCount;//技能buff效果执行次数 countMax
		public string skillBuffEffectInterval;//技能buff效果间隔时间 time
		public string skillBuffEffectTime;//技能buff效果持续时间
		public int skillAniNum;//动画播放次数

		public float skillRefreshRate;//测试新手熔炉（技能冷却时间）


		public int skillButtonType;//button状态
		public float skillShoveValue;//推动力值
		/// <summary>
		/// The level-up fields are strings kept as loaded; only Thrust among them is a number.
		/// </summary>
		public string skillLevelUpValue;//升级效果
		public string skillLevelUpCDValue;//升级效果
		public string skillLevelUpScaleValue;//升级效果
		public string skillLevelUpDamage;//升级属性：伤害
		public string skillLevelUpDistance;//升级属性：范围
		/// <summary>
		/// Thrust is a float, unlike the string level-up fields around it.
		/// </summary>
		public float Thrust;//升级属性：推力
		public string skillLevelUpDestroyTimeRate;//升级属性：持续时间
		public string skillLevelUpShotMax;//升级属性：发射物的个数
		/// <summary>
		/// The nine shake fields form three groups of delay, time and power: start, fire and hit.
		/// </summary>
		public float StartShakeDelay;//开始的震动延迟
		public float StartShakeTime;//开始的震动时间
		public float StartShakePower;//开始的震动力度
		public float FireShakeDelay;//发射的震动延迟
		public float FireShakeTime;//发射的震动时间
		public float FireShakePower;//发射的震动力度
		public float HitShakeDelay;//击中敌人的延迟
		public float HitShakeTime;//击中敌人的震动时间
		public float HitShakePower;//击中敌人的震动力度
	}//技能属性表
