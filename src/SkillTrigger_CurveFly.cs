/*
 * Overrides the base factory so the flight is always FlyAction_Curve2, whatever fly type is
 * configured. The flight is anchored to the character's effect transform and aimed along the
 * skill's start rotation; a throwaway GameObject only converts StartEuler into a forward vector.
 */
using UnityEngine;

/// <summary>
/// 弧形飞行触发
/// </summary>
public class SkillTrigger_CurveFly : SkillTrigger_Fly
{
    protected override void GetFlyAction(int flyType, string[] strs)
    {
        GameObject dummyObj = new GameObject();
        dummyObj.transform.rotation = Quaternion.Euler(SubSkill.SkillTarget.StartEuler);       
        _flyParam = new FlyAction_Curve2(SubSkill.Ctrl.effectObjInPlayerAni.transform, dummyObj.transform.forward);
        Object.Destroy(dummyObj);

        if (_flyParam != null)
        {
            try
            {
                _flyParam.Init(strs);
            }
            catch
            {
                Debug.LogError(_subSkill.SubSkillId + " 参数配置错误");
            }
        }
    }
}
