/*
 * Abstract base for movement components. Init stores the controller in _ctrl for subclasses, which
 * supply Move (target point, stop distance, completion callback), Clear and OnUpdate.
 */
using UnityEngine;

namespace AI
{
    /// <summary>
    /// 移动组件
    /// </summary>
    public abstract class MoveComponent : IComponent, IMove
    {
        protected CharacterBaseCtrl _ctrl;

        public virtual void Init(CharacterBaseCtrl ctrl)
        {
            _ctrl = ctrl;
        }

        public abstract void Clear();

        public abstract void Move(Vector3 NextPoint, float stopDis, Callback MoveFinish);

        public abstract void OnUpdate();
    }
}
