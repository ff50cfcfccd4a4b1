/*
 * Recolors a Text on pointer hover: HoverColor on enter and NormalColor on exit. The pointer is
 * ignored while an assigned Selectable is not interactable.
 */
namespace Photon.Pun.UtilityScripts
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    [RequireComponent(typeof(Text))]
    public class TextButtonTransition : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private Text _text;
        public Color HoverColor = Color.black;
        public Color NormalColor = Color.white;
        public Selectable Selectable;

        public void Awake()
        {
            // RequireComponent guarantees the Text exists, and Awake runs before OnEnable, so the
            // cached reference is ready there.
            this._text = base.GetComponent<Text>();
        }

        public void OnDisable()
        {
            // Resetting on both disable and enable keeps a hover color from sticking when the
            // object is hidden mid-hover.
            this._text.color = this.NormalColor;
        }

        public void OnEnable()
        {
            this._text.color = this.NormalColor;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // With no Selectable assigned, hover always applies.
            if ((this.Selectable == null) || this.Selectable.IsInteractable())
            {
                this._text.color = this.HoverColor;
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if ((this.Selectable == null) || this.Selectable.IsInteractable())
            {
                this._text.color = this.NormalColor;
            }
        }
    }
}
