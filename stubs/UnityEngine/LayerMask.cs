// Stand-in for UnityEngine.LayerMask (the engine is not available here): the engine's built-in layer names and
// the project's layers as LayerManager numbers them.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly Dictionary<string, int> _layers = new Dictionary<string, int>
        {
            { "Default", 0 },
            { "TransparentFX", 1 },
            { "Ignore Raycast", 2 },
            { "Water", 4 },
            { "UI", 5 },
            { "Wall", 10 },
            { "Player", 12 },
            { "AirWall", 16 }
        };

        int m_Mask;

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask m;
            m.m_Mask = intVal;
            return m;
        }

        public static int NameToLayer(string layerName)
        {
            int layer;
            return layerName != null && _layers.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }
}
