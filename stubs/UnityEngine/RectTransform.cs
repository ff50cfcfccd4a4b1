// Stand-in for UnityEngine.RectTransform (the engine is not available here): a UI transform that keeps its
// anchors, pivot and size; anchoredPosition, offsets and rect follow from them as in the engine.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
        Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
        Vector2 _pivot = new Vector2(0.5f, 0.5f);
        Vector2 _sizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        /// <summary>
        /// Internal in this stub, as are anchorMax, pivot and anchoredPosition, so code outside the
        /// assembly can't reach them; in Unity all four are public.
        /// </summary>
        internal Vector2 anchorMin
        {
            get { return _anchorMin; }
            set
            {
                Vector2 ap = anchoredPosition;
                _anchorMin = value;
                anchoredPosition = ap;
            }
        }

        internal Vector2 anchorMax
        {
            get { return _anchorMax; }
            set
            {
                Vector2 ap = anchoredPosition;
                _anchorMax = value;
                anchoredPosition = ap;
            }
        }

        internal Vector2 pivot
        {
            get { return _pivot; }
            set
            {
                Vector2 ap = anchoredPosition;
                _pivot = value;
                anchoredPosition = ap;
            }
        }

        public Vector2 sizeDelta
        {
            get { return _sizeDelta; }
            set { _sizeDelta = value; }
        }

        // The rect of the parent (a plain parent or none counts as the screen, centred on its pivot).
        Rect ParentRect
        {
            get
            {
                RectTransform p = _parent as RectTransform;
                if (p != null) return p.rect;
                return new Rect(-Screen.width * 0.5f, -Screen.height * 0.5f, Screen.width, Screen.height);
            }
        }

        // The point of the parent's rect that anchoredPosition is measured from.
        Vector2 AnchorReference
        {
            get
            {
                Rect pr = ParentRect;
                return new Vector2(
                    pr.x + pr.width * Mathf.LerpUnclamped(_anchorMin.x, _anchorMax.x, _pivot.x),
                    pr.y + pr.height * Mathf.LerpUnclamped(_anchorMin.y, _anchorMax.y, _pivot.y));
            }
        }

        internal Vector2 anchoredPosition
        {
            get
            {
                Vector2 r = AnchorReference;
                return new Vector2(_localPosition.x - r.x, _localPosition.y - r.y);
            }
            set
            {
                Vector2 r = AnchorReference;
                _localPosition = new Vector3(value.x + r.x, value.y + r.y, _localPosition.z);
            }
        }

        public Rect rect
        {
            get
            {
                Rect pr = ParentRect;
                float w = _sizeDelta.x + pr.width * (_anchorMax.x - _anchorMin.x);
                float h = _sizeDelta.y + pr.height * (_anchorMax.y - _anchorMin.y);
                return new Rect(-_pivot.x * w, -_pivot.y * h, w, h);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(_sizeDelta, _pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                _sizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - _pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(_sizeDelta, Vector2.one - _pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                _sizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, _pivot);
            }
        }
    }
}
