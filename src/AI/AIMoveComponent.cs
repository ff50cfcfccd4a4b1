/*
 * Steers an AI character along a NavMesh path with simulated joystick input. Move stores a
 * destination and computes a path. OnUpdate then walks corner by corner through SmartMove, ends
 * the move and runs the finish callback at the last corner, and side-steps when another character
 * is close ahead. Move, OnUpdate and Stop share _path, _index and _hasNextPoint, so Stop clears
 * them to abandon a move.
 */
using UnityEngine;
using UnityEngine.AI;

namespace AI
{
    public class AIMoveComponent : MoveComponent
    {
        private Callback _moveFinish;
        private float _stopDis;
        private NavMeshPath _path;
        private int _index;
        private float _raycastTime;
        private bool _avoiding;
        private Vector3 _moveDir;
        private Vector3 _nextPoint;
        private bool _hasNextPoint;
        private bool _run;

        public AIMoveComponent()
        {

        }

        public override void Init(CharacterBaseCtrl ctrl)
        {
            base.Init(ctrl);
            _path = new NavMeshPath();
        }

        public void Stop()
        {
            _run = false;
            _hasNextPoint = false;
            _path.ClearCorners();
        }

        public override void Move(Vector3 NextPoint, float stopDis, Callback MoveFinish)
        {
            _hasNextPoint = true;
            _nextPoint = NextPoint;
            _stopDis = stopDis;
            _moveFinish = MoveFinish;
            GotoDestionation(_nextPoint);
        }

        public override void OnUpdate()
        {
            if(_ctrl.TestAI)
            {
                return;
            }
            // While the character is dead, paused or rotating, or after the mode ends, movement
            // input is released every tick.
            if (_ctrl.HasDead || GameModeManager.Instance.GameMode.ModeState1 == GameModeBase.ModeState.End || _ctrl.AiComponent.Pause || _ctrl.AiComponent.RotatingBody)
            {
                _ctrl.JoyStickMoveEnd(true);
                return;
            }
            //如果不是引导关
            if (GameDataManager.RoomType != RoomType.LavaGuide)
            {
                CheckPlayer_Front();
            }
            //判断是否已经无路可走了
            if (_avoiding)
            {
                // Avoidance overrides path following until a later probe clears _avoiding.
                ReachPoint();
                _ctrl.JoyStickMoveStart();
            }
            else if (_path.corners.Length == 0 && _hasNextPoint)
            {
                // An empty path with a pending destination is recomputed every tick until it
                // yields corners.
                GotoDestionation(_nextPoint);
            }
            //如果还始终没有到达所有的点
            else if (!_avoiding && _index < _path.corners.Length)
            {
                // The target corner is flattened to the character's own height, so only horizontal
                // distance counts.
                _moveDir = new Vector3(_path.corners[_index].x, _ctrl.transform.position.y, _path.corners[_index].z) - _ctrl.transform.position;
                float distance = _moveDir.magnitude;
                _ctrl.SmartMove(_moveDir.normalized);
                _ctrl.JoyStickMoveStart();
                // A corner counts as reached when its distance differs from _stopDis by less than
                // the controller radius; with _stopDis 0, that means within one radius of it.
                if (Mathf.Abs(distance - _stopDis) < _ctrl.characterController.radius)
                {
                    //记录点数
                    _index++;
                    //如果走到了最后一个点
                    if (_index == _path.corners.Length)
                    {
                        _ctrl.JoyStickMoveEnd(true);
                        _run = false;
                        _hasNextPoint = false;
                        if (_moveFinish != null)
                        {
                            _moveFinish();
                            _moveFinish = null;
                        }
                    }
                }
            }
        }

        private void GotoDestionation(Vector3 pos)
        {
            _run = true;
            
            Vector3 startPos = _ctrl.transform.position;
            // The start point is moved to height -0.85 before CalculatePath.
            startPos.y = -0.85f;
            bool canReset = NavMesh.CalculatePath(startPos, pos, NavMesh.AllAreas, _path);
            // A path with no corners, or whose first and last corners lie within 0.5 units of each
            // other, counts as failed. The character is then nudged 0.5 units toward the target
            // and the move ends with its callback.
            if (_path.corners.Length == 0||Vector3.Distance(_path.corners[0],_path.corners[_path.corners.Length-1])<0.5f)
            {
                //寻路失败，向目标方向挪动一点
                Vector3 moveD = (_nextPoint - _ctrl.transform.position).normalized;
                moveD.y = 0;
                _ctrl.transform.position += moveD*0.5f;
                _run = false;
                _hasNextPoint = false;
                if (_moveFinish != null)
                {
                    _moveFinish();
                    _moveFinish = null;
                }
            }
            // _index restarts at the first corner for every new path, including a failed one.
            _index = 0;
        }

        public override void Clear()
        {

        }

        /// <summary>
        /// 检查前面是否有人，如果有人则侧向避让
        /// </summary>
        private void CheckPlayer_Front()
        {
            if (!_run)
            {
                _avoiding = false;
            }
            // Probing runs at most about once per 0.5 s of accumulated deltaTime, and only while a
            // move is active.
            if (_raycastTime > 0.5f&&_run)
            {
                RaycastHit hit;
                // A 2-unit ray on layer 12 is cast from the front edge of the body along its
                // facing. If it is blocked, the left side is tried first, then the right. If both
                // sides are blocked too, _avoiding keeps its previous value.
                if (Physics.Raycast(new Ray(_ctrl.transform.position + _ctrl.characterController.radius * _ctrl.characterAni.transform.forward, _ctrl.characterAni.transform.forward), out hit, 2, 1 << 12))
                {
                    if (!Physics.Raycast(new Ray(_ctrl.transform.position, _ctrl.characterAni.transform.right * -1), 2, 1 << 12))
                    {
                        _moveDir = _ctrl.characterAni.transform.right * -1f;
                        _avoiding = true;
                    }
                    else if (!Physics.Raycast(new Ray(_ctrl.transform.position, _ctrl.characterAni.transform.right), 2, 1 << 12))
                    {
                        _moveDir = _ctrl.characterAni.transform.right;
                        _avoiding = true;
                    }
                }
                else
                {
                    _avoiding = false;
                }
                _raycastTime = 0;
            }
            _raycastTime += Time.deltaTime;
        }

        private void ReachPoint()
        {
            _ctrl.SmartMove(_moveDir);
        }
    }
}
