// Stand-in for UnityEngine.UI.Graphic and UnityEngine.UIVertex of the engine (not available here). Nothing is
// drawn: a graphic keeps its colour and raycast flag, and marking its vertices dirty rebuilds its vertex list
// through OnFillVBO (a quad over its rectangle) as the engine's canvas would before drawing.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color color;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        private bool m_RaycastTarget = true;
        [System.NonSerialized]
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color != value)
                {
                    m_Color = value;
                    SetVerticesDirty();
                }
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        // Nothing is drawn, so there is no material to rebuild.
        public virtual void SetMaterialDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
            m_Vertices.Clear();
            OnFillVBO(m_Vertices);
        }

        protected virtual void OnFillVBO(List<UIVertex> vbo)
        {
            vbo.Clear();
            RectTransform rt = rectTransform;
            if (rt == null)
            {
                return;
            }
            Rect r = rt.rect;
            Color c = color;
            vbo.Add(new UIVertex { position = new Vector3(r.xMin, r.yMin), color = c });
            vbo.Add(new UIVertex { position = new Vector3(r.xMin, r.yMax), color = c });
            vbo.Add(new UIVertex { position = new Vector3(r.xMax, r.yMax), color = c });
            vbo.Add(new UIVertex { position = new Vector3(r.xMax, r.yMin), color = c });
        }
    }
}
