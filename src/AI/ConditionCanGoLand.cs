/*
 * Passes when the character is in an unsafe area and at least one drop area of the scene is in the
 * Normal lava state.
 */
using UnityEngine;

namespace AI
{
    public class ConditionCanGoLand : ConditionBase
    {
        protected WarLockScene _warlockScene;

        public ConditionCanGoLand(string param) : base(param)
        {
            // The scene component is looked up once, at construction. If it is missing, the
            // condition always fails.
            _warlockScene = MyGameMgr_Extensions_Normal.instance.GetComponent<WarLockScene>();
        }

        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            if (_warlockScene != null)
            {
                if (ctrl.InUnsafeArea)
                {
                    for (int i = 0, l = _warlockScene.DropAreaList.Count; i < l; i++)
                    {
                        if (_warlockScene.DropAreaList[i].State == LavaState.Normal)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
