// Stand-in for UnityEngine.AnimationCurve and Keyframe (the engine is not available here): keys in time order,
// evaluated by straight lines between them and held flat outside them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        float m_Time;
        float m_Value;

        public Keyframe(float time, float value)
        {
            m_Time = time;
            m_Value = value;
        }

        public float time { get { return m_Time; } }
        public float value { get { return m_Value; } }
    }

    [Serializable]
    public class AnimationCurve
    {
        public List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            foreach (Keyframe k in keys) AddKey(k);
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        // The index of the new key, or -1 when a key at that time is already there.
        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < m_Keys.Count && m_Keys[i].time < key.time) i++;
            if (i < m_Keys.Count && m_Keys[i].time == key.time) return -1;
            m_Keys.Insert(i, key);
            return i;
        }

        public int AddKey(float time, float value)
        {
            return AddKey(new Keyframe(time, value));
        }

        public float Evaluate(float time)
        {
            int n = m_Keys.Count;
            if (n == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
            for (int i = 1; i < n; i++)
            {
                Keyframe b = m_Keys[i];
                if (time > b.time) continue;
                Keyframe a = m_Keys[i - 1];
                float span = b.time - a.time;
                return span <= 0f ? b.value : Mathf.LerpUnclamped(a.value, b.value, (time - a.time) / span);
            }
            return m_Keys[n - 1].value;
        }
    }
}
