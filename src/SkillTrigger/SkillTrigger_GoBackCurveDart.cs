/*
 * Flies a returning javelin along a path bowed to one side. It goes out from its spawn point to a
 * fixed distance ahead of the caster, then back to wherever the caster currently stands.
 * ParseParam reads the distance and side and subscribes Start to BroadTrigger. Start fixes the end
 * point and faces the effect toward it. Each Action moves _index by 3 along a 0–100 curve until
 * End broadcasts SkillFinish.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace SkillTrigger
{
    /// <summary>
    /// 回旋标枪
    /// </summary>
    public class SkillTrigger_GoBackCurveDart : SkillTriggerBase
    {
        private float _speed;
        private float _startAngle;
        private float _flyMaxDis;
        private bool _isRight;

        private Vector3 _endPos;
        private bool _isForward;
        private float _index;//需要把曲线分100段进行移动
        private float _width;//横向偏移宽度（横纵偏离比越大曲线越窄）

        private Vector3 _startPos;

        public override void Start()
        {
            base.Start();
            _index = 0;
            _width = 2;
            _isForward = true;
            _startPos = SubSkill.Fx.transform.position;
            //确定终点
            _endPos = (SubSkill.Ctrl).transform.position + _subSkill.Ctrl.effectObjInPlayerAni.transform.forward * _flyMaxDis;
            _endPos.y = (SubSkill.Ctrl).transform.position.y;
            SubSkill.Fx.transform.LookAt(_endPos);
            //不知道为什么，凭空特效会生成到0.75高度
            SubSkill.Fx.transform.position = new Vector3(SubSkill.Fx.transform.position.x, 0.8f, SubSkill.Fx.transform.position.z);
        }

        public override void Action()
        {
            base.Action();
            if (_isForward)
            {
                // Steps of 3 reach 102 on the 34th call; this is clamped to 100 and flips to the
                // return leg, which takes another 34 calls to drop to -2.
                _index += 3f;
                CurveFly(_startPos, _endPos, _isRight);

                if (_index > 100)
                {
                    _index = 100;
                    if (SubSkill.Fx.GetComponent<FxDuration>() != null)
                    {
                        SubSkill.Fx.GetComponent<FxDuration>().ClearTrailRenderPoint();
                    }
                    _isForward = false;
                }
            }
            else
            {
                // The start point follows the caster on every call, so the javelin returns to a
                // moving thrower.
                _startPos = SubSkill.Ctrl.transform.position;
                _index -= 3f;
                CurveFly(_startPos, _endPos, _isRight);

                if (_index <= 0)
                {
                    End(); //技能结束
                }
            }
        }

        private void CurveFly(Vector3 startPos, Vector3 endPos, bool isRight)
        {
            Vector3 point = Vector3.Lerp(startPos, endPos, _index / 100f);
            SubSkill.Fx.transform.position = point;
            // The side offset is sin(t·π) scaled to _width: 0 at both ends and the full width of 2
            // at _index 50. It is applied along the effect's own local x axis, so the bow follows
            // the facing set in Start.
            Vector3 dir = new Vector3((isRight ? 1 : -1) * Mathf.Lerp(0, _width, Mathf.Sin(_index / 100f * Mathf.PI)), 0, 0);
            point = SubSkill.Fx.transform.TransformPoint(dir);
            SubSkill.Fx.transform.position = point;
        }

        public override void ParseParam(SubSkillBase skillbase, string[] strs, int index)
        {
            base.ParseParam(skillbase, strs, index);
            _speed = ValueParseTool.ToFloat(strs[5]);
            _startAngle = ValueParseTool.ToFloat( strs[6]);
            _flyMaxDis = ValueParseTool.ToFloat(strs[7]);
            _isRight = ValueParseTool.ToBool(strs[8]);
            SubSkill.Notify.add((ushort)FightMsg.BroadTrigger, Start);
        }

        public override void End()
        {
            base.End();
            SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
        }
    }
}
