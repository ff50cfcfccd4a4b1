// Stand-in for UnityEngine.Animator, the audio components (AudioSource, AudioClip, AudioListener) and
// ParticleSystem of the engine (not available here). Nothing is animated, heard or emitted: an animator keeps
// its parameters by name and the state last played; a particle system plays from its creation and keeps its
// main settings, and is alive until its duration has run at its simulation speed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Run-time state: a copy made by Instantiate starts from the defaults.
        [NonSerialized]
        private readonly Dictionary<string, int> m_Integers = new Dictionary<string, int>();
        [NonSerialized]
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        [NonSerialized]
        private readonly HashSet<string> m_Triggers = new HashSet<string>();
        [NonSerialized]
        private string m_State;

        public float speed { get; set; } = 1f;

        public void SetInteger(string name, int value)
        {
            m_Integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return m_Integers.TryGetValue(name, out value) ? value : 0;
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        // A trigger stays set until a state consumes it; no state machine runs here, so it stays set.
        public void SetTrigger(string name)
        {
            m_Triggers.Add(name);
        }

        public void Play(string stateName)
        {
            m_State = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName;
        }
    }

    public sealed class AudioClip : Object
    {
        // Seconds; a blank placeholder clip (missing art) has no sound, so its length is 0.
        public float length { get; }
    }

    // Plays in game time: a clip is playing from Play until Stop or Pause, or until its length has run
    // unless it loops.
    public sealed class AudioSource : Behaviour
    {
        [NonSerialized]
        private bool m_Playing;
        [NonSerialized]
        private float m_PlayStart;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public float spatialBlend { get; set; }

        public bool isPlaying
        {
            get { return m_Playing && clip != null && (loop || Time.time - m_PlayStart < clip.length); }
        }

        public void Play()
        {
            m_Playing = true;
            m_PlayStart = Time.time;
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public sealed class ParticleSystem : Component
    {
        public struct MainModule
        {
            private readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public float simulationSpeed
            {
                get { return m_System.m_SimulationSpeed; }
                set { m_System.m_SimulationSpeed = value; }
            }

            public float duration
            {
                get { return m_System.m_Duration; }
                set { m_System.m_Duration = value; }
            }
        }

        private float m_SimulationSpeed = 1f;
        private float m_Duration = 5f;
        [NonSerialized]
        private readonly float m_StartTime = Time.time;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public bool IsAlive(bool withChildren)
        {
            return (Time.time - m_StartTime) * m_SimulationSpeed < m_Duration;
        }
    }
}
