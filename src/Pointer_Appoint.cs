/*
 * Shows a flat circle indicator for appoint-type skills. CreatePointer builds the base roots,
 * loads the circle sprite and sizes it for single-target skills, lays it flat under the root, then
 * hides the root and turns it to the camera's yaw. MoveLogic and AutoAim are empty, so stick input
 * and auto-aim leave the indicator and character as they are.
 */
using UnityEngine;

/// <summary>
/// 自定义指定型
/// </summary>
public class Pointer_Appoint : PointerBase
{
    private AppointAction _action;
    private AppointPerformance _perf;
    private RuneSkillData _runeSkillData;

    public Pointer_Appoint()
    {

    }
    public override void CreatePointer(PlayerCtrl ctrl, RuneSkillData runeSkillData)
    {
        base.CreatePointer(ctrl, runeSkillData);
        // _circle must be assigned before the switch because BuildOneTarget scales it.
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load("ZX_Skill/Pointer/circle")) as GameObject;
        _circle = go.GetComponent<SpriteRenderer>();

        _runeSkillData = runeSkillData;
        _action = runeSkillData.ActionData as AppointAction;
        _perf = runeSkillData.PerformanceData as AppointPerformance;
        AppointType type = (AppointType)_action.Type;
        // Only OneTarget is handled; other appoint types keep the prefab's own scale.
        switch (type)
        {
            //单体指定
            case AppointType.OneTarget:
                {
                    BuildOneTarget();
                }
                break;
        }

        _circle.transform.parent = _pointerRoot;
        _circle.transform.localPosition = Vector3.zero;
        // A 90 degree x rotation lays the sprite flat on the ground plane.
        _circle.transform.localRotation = Quaternion.Euler(90, 0, 0);
        _pointerRoot.gameObject.SetActive(false);

        // The root's local yaw is copied from the main camera once, at creation.
        _pointerRoot.localRotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
    }

    public override void SetCancel(bool isCancel)
    {
        base.SetCancel(isCancel);
    }

    //单体指定
    private void BuildOneTarget()
    {
        _circle.gameObject.SetActive(true);
        // Uniform scale proportional to reach, for example Distance 10 gives 3.92 on each axis.
        Vector3 vec = new Vector3(_runeSkillData.Distance * 0.392f, _runeSkillData.Distance * 0.392f, _runeSkillData.Distance * 0.392f);
        _circle.transform.localScale = vec;
    }

    public override void MoveLogic(Vector2 direction)
    {
    }

    public override void AutoAim(Transform target)
    {
    }
}
