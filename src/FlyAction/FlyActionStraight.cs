/*
 * Moves an effect straight along its own forward axis at a fixed speed, counting down the distance
 * left from the configured maximum.
 */
using UnityEngine;
using FlyAction;


namespace FlyAction
{
    public class FlyActionStraight : FlyActionBase
    {
        private FlyParam _param;
        private float _moveDisDelta;
        private float _maxDistance;

        public FlyActionStraight() : base()
        {
        }

        public float MoveDisDelta
        {
            get
            {
                return _moveDisDelta;
            }
        }

        /// <summary>
        /// param[0] is the speed and param[1] the distance; the distance is also kept as the
        /// maximum so Reset can restore it.
        /// </summary>
        public override void Init(string[] param)
        {
            _param = new FlyParam();
            _param.Speed = ValueParseTool.ToFloat(param[0]);
            _param.Distance = ValueParseTool.ToFloat(param[1]);
            _maxDistance = _param.Distance;
        }

        public override float FlyUpdate(GameObject Fx)
        {
            _moveDisDelta = _param.Speed * Time.deltaTime;
            Fx.transform.position += Fx.transform.forward * _moveDisDelta;

            // Example: speed 10 at 0.02 s per frame moves 0.2 units, so a distance of 5 reaches 0
            // after 25 frames; the value can drop below zero.
            _param.Distance -= _moveDisDelta;

            return _param.Distance;
        }

        public override void Reset()
        {
            _param.Distance = _maxDistance;
        }
    }
}
