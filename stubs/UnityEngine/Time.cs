// Stand-in for UnityEngine.Time (the engine is not available here): the clock advances only through
// Engine.Frame, by the fixed frame step, so runs repeat.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine._time; } }
        public static float deltaTime { get { return Engine.FrameStep * Engine._timeScale; } }
        public static float realtimeSinceStartup { get { return (float)Engine._unscaledTime; } }
        public static int frameCount { get { return Engine._frameCount; } }

        // One FixedUpdate runs in each frame.
        public static float fixedDeltaTime { get { return Engine.FrameStep; } }

        public static float timeScale
        {
            get { return Engine._timeScale; }
            set { Engine._timeScale = value < 0f ? 0f : value; }
        }
    }
}
