/*
 * Drives one skill button in the battle UI. Awake hides the silence overlay, or logs an error if
 * it is unassigned. SetReuseTime starts a radial countdown on ReuseIcon, and Update drains that
 * fill each frame. When the fill reaches zero, Update runs the stored callback once and hides the
 * icon; ShowDesc and HideDesc open and close the rune skill's description.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//战斗UI的一系列按钮
public class SkillJsComponent : MonoBehaviour
{
    //静摇杆
    public NORRIVIK_JoyStick Js;
    public SkillClockSystem skillClock;    //技能读条
    [Tooltip("非摇杆单击技能专用")]
    public Button skillButton;
    [HideInInspector]
    public SkillEventComponent skillEventComponent;
    [Tooltip("沉默遮罩")]
    public Transform slienceShow_Trans;
    public Image skillImage;
    public Image SkillImageBg;
    public GameObject Obj_SkillCover;//技能CD遮罩
    public GameObject Obj_HeroSkillCover;
    public Image ReuseIcon;
    public SkillDescPanel SkillDesc;

    float _reuseTime;
    float _reuseRunTime;
    Callback _callback;

    // 继承启动monobehaude
    protected void Awake()
    {
        if (slienceShow_Trans != null)
        {
            slienceShow_Trans.gameObject.SetActive(false);
        }
        else
        {
            DebugGame.LogError("请配置技能按钮沉默图片！");
        }
    }

    /// <summary>
    /// With time 2, the fill is 0.75 after 0.5 s. Each call restarts the countdown from full, and
    /// the callback is only stored when time is positive.
    /// </summary>
    public virtual void SetReuseTime(float time,Callback callback =null)
    {
        _reuseTime = time;
        _reuseRunTime = 0;
        ReuseIcon.gameObject.SetActive(true);
        ReuseIcon.fillAmount = 1;
        if (time > 0)
            _callback = callback;
    }

    public void ShowDesc()
    {
        // Needs skillEventComponent to be assigned, since the rune skill data is read from it.
        SkillDesc.Show(transform, skillEventComponent.RuneSkill.RuneskillData);
    }

    public void HideDesc()
    {
        SkillDesc.Hide();
    }

    protected virtual void Update()
    {
        //不断更新按键
        if (ReuseIcon.IsActive())
        {
            // Whether the icon is active is the running flag for the countdown; the callback is
            // cleared right after it runs, so it fires once per countdown.
            _reuseRunTime += Time.deltaTime;
            ReuseIcon.fillAmount = (_reuseTime - _reuseRunTime) / _reuseTime;
            if(ReuseIcon.fillAmount <= 0)
            {
                if(_callback != null)
                {
                    _callback();
                    _callback = null;
                }
                ReuseIcon.gameObject.SetActive(false);
            }
        }
    }
}
