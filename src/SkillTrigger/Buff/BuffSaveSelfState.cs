/*
 * Takes a snapshot of the owner's position and health when the buff starts, so that other code can
 * read them back through Pos and Blood.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>状态存储器</summary>
    public class BuffSaveSelfState : BuffBase
    {
        private float _blood;
        private Vector3 _pos;

        public float Blood
        {
            get { return _blood; }
        }

        public Vector3 Pos
        {
            get { return _pos; }
        }

        public override void StartLogic()
        {
            base.StartLogic();
            _pos = _owner.transform.position;
            // Health is truncated to a whole number; for example, 57.8 is stored as 57.
            _blood = (int) (_owner as PlayerCtrl).Health;
        }

        protected override void FxInit()
        {
            _fx = GamePool.instance.GetGO(Info.FxName, true);
            if (_fx != null)
            {
                _fx.transform.localScale = Vector3.one * _fxBaseScale;
                // The effect sits at the owner's ground position but at the height of the bullet
                // shot point, and faces the way the character model faces.
                _fx.transform.position = new Vector3(_owner.transform.position.x, _owner.bulletShotPoint_T.position.y,
                    _owner.transform.position.z);
                _fx.transform.rotation = _owner.characterAni.transform.rotation;
            }
        }
    }
}
