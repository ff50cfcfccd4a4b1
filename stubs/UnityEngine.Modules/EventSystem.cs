// Stand-in for UnityEngine.EventSystems.UIBehaviour and EventSystem of the engine (not available here). There
// is no screen to ray-cast into: RaycastAll finds no object under the pointer.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> m_EventSystems = new List<EventSystem>();

        // The last enabled EventSystem is the current one, as in the engine.
        public static EventSystem current
        {
            get
            {
                m_EventSystems.RemoveAll(e => e == null);
                return m_EventSystems.Count > 0 ? m_EventSystems[m_EventSystems.Count - 1] : null;
            }
        }

        protected virtual void OnEnable()
        {
            m_EventSystems.Add(this);
        }

        protected virtual void OnDisable()
        {
            m_EventSystems.Remove(this);
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }
    }
}
