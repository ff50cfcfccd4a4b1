/*
 * Reports pointer hover over this object's PhotonView to PointedAtGameObjectInfo, setting focus on
 * enter and removing it on exit.
 */
namespace Photon.Pun.UtilityScripts
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class OnPointerOverTooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private void OnDestroy()
        {
            // Also removes focus when the object is destroyed, such as while it is still pointed
            // at.
            PointedAtGameObjectInfo.Instance.RemoveFocus(base.GetComponent<PhotonView>());
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            PointedAtGameObjectInfo.Instance.RemoveFocus(base.GetComponent<PhotonView>());
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            PointedAtGameObjectInfo.Instance.SetFocus(base.GetComponent<PhotonView>());
        }
    }
}
