// Stand-in for the Unity engine: the UI and navigation components that src/ uses. Nothing is drawn
// and there is no navigation mesh. Written from the calls that src/ makes; it is not the engine.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        private float current;

        /// <summary>
        /// Clamped to the slider's 0..1 range.
        /// </summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Records its destination; the agent does not walk.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; private set; }

        public void SetDestination(Vector3 target) => destination = target;
    }
}
