// Stand-in for UnityEngine.Canvas and CanvasGroup of the engine (not available here): they keep the sorting
// and the alpha that the code sets; nothing is drawn.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }

        public int sortingOrder { get; set; }
    }

    public sealed class CanvasGroup : Component
    {
        private float m_Alpha = 1f;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }
    }
}
