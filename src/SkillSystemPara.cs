using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Runtime parameters handed to SkillSystem.StartMove for one fired bullet.
/// </summary>
public class SkillSystemPara
{
    //所有技能打来的系统参数
    public int skillID;                         //基础参数    当前技能
    public float stayTime;                      //基础参数    技能存在时间

    /// <summary>
    /// Damage and rate use obscured types so their in-memory values are harder to change with
    /// memory editors.
    /// </summary>
    public ObscuredInt damage = 0;                       //不同技能系数计算参数

    public ObscuredFloat damageRate = 1f;          //不同技能系数计算参数
    public int hitTimes = 1;                    //特殊参数

    /// <summary>
    /// Bullets only damage units whose side differs from this.
    /// </summary>
    public int sideID;                  //基础参数    我方打来的 只能伤害到他方
    public HitPoolType hitType;         //击中特效  
    public SkillDamageType skillDamageType;
    public float intervalTime;   //持续性技能打中间隔

    public Vector3 targetPos = Vector3.zero;
    public Vector3 targetDir = Vector3.zero;

    //区分实例
    public long instanceID;
    //是否存在飞行

    public bool needFly;

    //计算伤害发起者
    public PlayerCtrl shotPC;

    public bool isReflected;

    public Vector3 speed = Vector3.zero;

    //技能阶段
    public int Step = 1; //1或者2

}
