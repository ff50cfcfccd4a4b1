using System.Collections;
using UnityEngine;


/// <summary>
/// 猪英雄被动技能基类
/// </summary>
public abstract class BaseHeroPassiveSkill : MonoBehaviour
{
    public int heroPassiveID;
    protected PlayerCtrl playerCtrl;

    protected float CountDownTime;  //循环倒计时
    public bool inCD; //循环是否在倒计时中

    /// <summary>
    /// 被动技能初始化
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="id"></param>
    public void Init(PlayerCtrl ctrl,int id)
    {
        this.playerCtrl = ctrl;
        this.heroPassiveID = id;
    }

    /// <summary>
    /// 开启循环倒计时
    /// </summary>
    public void CountDownBegin()
    {
        // inCD is true until CountDownTime seconds have passed; subclasses set CountDownTime
        // before calling this.
        inCD = true;
        // Starting it again while one is running adds a second coroutine, and the first to finish
        // clears inCD.
        StartCoroutine(Method_CountDown);
    }

    /// <summary>
    /// 方法-计数倒计时
    /// </summary>
    public const string Method_CountDown = "CountDown";
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator CountDown()
    {
        yield return new WaitForSeconds(CountDownTime);
        inCD = false;
    }

    /// <summary>
    /// 所有被动技能均要求实现该方法
    /// </summary>
    public abstract void DefaultAction();
}
