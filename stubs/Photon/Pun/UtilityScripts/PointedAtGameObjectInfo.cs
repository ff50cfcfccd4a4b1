// Stand-in for Photon.Pun.UtilityScripts.PointedAtGameObjectInfo (Photon PUN 2 is not available here): the scene
// script that shows which PhotonView the pointer is over (the vendored OnPointerOverTooltip sets and removes the
// focus). It writes the view's id and owner into the Text on its GameObject.
using UnityEngine;
using UnityEngine.UI;

namespace Photon.Pun.UtilityScripts
{
    public class PointedAtGameObjectInfo : MonoBehaviour
    {
        public static PointedAtGameObjectInfo Instance;

        private PhotonView focus;

        private void Awake()
        {
            Instance = this;
        }

        public void SetFocus(PhotonView pv)
        {
            focus = pv;
            Show();
        }

        public void RemoveFocus(PhotonView pv)
        {
            if (pv == null || focus == pv)
            {
                focus = null;
                Show();
            }
        }

        private void Show()
        {
            Text text = GetComponent<Text>();
            if (text == null)
            {
                return;
            }
            text.text = focus == null ? string.Empty : "ViewID " + focus.ViewID + ", owner " + (focus.Owner == null ? "scene" : focus.Owner.NickName) + (focus.IsMine ? " (mine)" : string.Empty);
        }
    }
}
