/*
 * Dash skill with two pooled effects. The caster slides straight toward a point _dis ahead while
 * the two effects fly bowed arcs on opposite sides toward the same point. If a sphere cast finds
 * an obstacle at that point, both effects turn round and everything, caster included, runs back to
 * the start; otherwise the skill ends on arrival. End recycles both effects and broadcasts
 * SkillFinish.
 */
using UnityEngine;

/// <summary>
/// 双边纸鸟弧线飞(红太狼被灭掉者的长射射线)
/// </summary>
public class SkillTrigger_DoubleFxFlyCurve : SkillTrigger.SkillTriggerBase
{
    private string _fxName1;
    private string _fxName2;
    private Vector3 _fxOffset1;
    private Vector3 _fxOffset2;
    private GameObject _fx1;
    private GameObject _fx2;
    private bool _hasObstacle;
    private float _index;

    private Vector3 _startPos1;
    private Vector3 _startPos2;
    private Vector3 _endPos;
    private bool _isForward;
    private float _width;
    private Vector3 _playerStartPos;
    private float _dis;

    public override void Start()
    {
        base.Start();
        _index = 0;
        _isForward = true;
        _playerStartPos = _subSkill.Ctrl.transform.position;
        _startPos1 = _subSkill.Ctrl.effectObjInPlayerAni.transform.TransformPoint(_fxOffset1);
        _startPos2 = _subSkill.Ctrl.effectObjInPlayerAni.transform.TransformPoint(_fxOffset2);
        _fx1 = GamePool.instance.GetGO(_fxName1, true);
        _fx2 = GamePool.instance.GetGO(_fxName2, true);

        if(_fx1 != null)
        {
            _fx1.transform.position = _startPos1;
            _fx1.transform.position = new Vector3(_fx1.transform.position.x, 0.8f, _fx1.transform.position.z);
            _fx1.transform.localScale = Vector3.one;
        }

        if (_fx2 != null)
        {
            _fx2.transform.position = _startPos2;
            _fx2.transform.position = new Vector3(_fx2.transform.position.x, 0.8f, _fx2.transform.position.z);
            _fx2.transform.localScale = Vector3.one;
        }

        Vector3 endDir = (SubSkill.Ctrl).effectObjInPlayerAni.transform.forward;
        endDir.y = 0;
        _endPos = SubSkill.Ctrl.transform.position + endDir * _dis;
        _endPos.y = (SubSkill.Ctrl).transform.position.y;
        // The bow width is 1.5/8 of the dash length, so a level dash of 8 gives 1.5.
        _width = Vector3.Distance(_endPos, _subSkill.Ctrl.transform.position) / 8f * 1.5f;
        _fx1.transform.LookAt(_endPos);
        _fx2.transform.LookAt(_endPos);
        _hasObstacle = Physics.SphereCast(new Ray(_endPos + new Vector3(0, 30f, 0), Vector3.down), 0.4f, 30f, (1 << 16) | (1 << 10));//屏蔽地图上特殊层，检测闪现点是否有障碍
    }

    public override void Action()
    {
        base.Action();
        if (_isForward)
        {
            // _index reaches 102 on the 34th call. Vector3.Lerp clamps t to 1 there, and the sine
            // is slightly negative, which Mathf.Lerp clamps to no offset.
            _index += 3f;
            CurveFly(_fx1, _startPos1, _endPos, true);
            CurveFly(_fx2, _startPos2, _endPos, false);

            // The caster's own position follows the same _index along a straight line.
            _subSkill.Ctrl.transform.position = Vector3.Lerp(_playerStartPos, _endPos, _index / 100f);
            if (_index > 100)
            {
                if (!_hasObstacle)
                {
                    End();
                }
                else
                {
                    _index = 100;
                    if (_fx1.GetComponent<FxDuration>() != null)
                    {
                        _fx1.GetComponent<FxDuration>().ClearTrailRenderPoint();
                    }
                    if (_fx2.GetComponent<FxDuration>() != null)
                    {
                        _fx2.GetComponent<FxDuration>().ClearTrailRenderPoint();
                    }
                    // Turning each effect to face its start flips its local x axis, so on the way
                    // back each arc bows to the other side.
                    _fx1.transform.LookAt(_startPos1);
                    _fx2.transform.LookAt(_startPos2);
                    _isForward = false;                    
                }
            }
        }
        else
        {
            _index -= 3f;
            // The caster is pulled back along the same line; Lerp clamps negative t, so _index -2
            // lands exactly on _playerStartPos.
            _subSkill.Ctrl.transform.position = Vector3.Lerp(_playerStartPos, _endPos, _index / 100f);
            CurveFly(_fx1, _startPos1, _endPos, true);
            CurveFly(_fx2, _startPos2, _endPos, false);
            if (_index <= 0)
            {
                End();
            }
        }
    }

    public override void End()
    {
        base.End();
        GamePool.instance.RecycleGO(_fx1.name, _fx1.transform);
        GamePool.instance.RecycleGO(_fx2.name, _fx2.transform);
        SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
    }

    private void CurveFly(GameObject fx, Vector3 startPos, Vector3 endPos, bool isRight)
    {
        Vector3 point = Vector3.Lerp(startPos, endPos, _index / 100f);
        fx.transform.position = point;
        // The offset is taken along the effect's local x axis, so the first effect bows right and
        // the second left, both peaking at _width when _index is 50.
        Vector3 dir = new Vector3((isRight ? 1 : -1) * Mathf.Lerp(0, _width, Mathf.Sin(_index / 100f * Mathf.PI)), 0, 0);
        point = fx.transform.TransformPoint(dir);
        fx.transform.position = point;
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        _fxName1 = strs[5].Trim();
        _fxOffset1 = ValueParseTool.ToVector(strs[6]);
        _fxName2 = strs[7].Trim();
        _fxOffset2 = ValueParseTool.ToVector(strs[8]);
        _dis = ValueParseTool.ToFloat(strs[9]);
    }
}
