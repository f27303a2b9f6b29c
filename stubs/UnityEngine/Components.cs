// Stand-in for the Unity engine's built-in components and assets (UnityEngine): plain state, with no
// sound, physics or rendering. Only what the game's scripts call.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioSource : Behaviour
    {
        float startedAt;
        AudioClip lastOneShot;

        public float volume { get; set; } = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Seconds played since Play, in real time.
        /// </summary>
        public float time => isPlaying ? Time.unscaledTime - startedAt : 0f;

        public void Play()
        {
            isPlaying = true;
            startedAt = Time.unscaledTime;
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class Terrain : Behaviour
    {
        public float treeDistance { get; set; } = 5000f;

        public float detailObjectDensity { get; set; } = 1f;

        public float detailObjectDistance { get; set; } = 80f;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public enum RigidbodyInterpolation
    {
        None,
        Interpolate
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public RigidbodyInterpolation interpolation { get; set; }
    }

    public class Camera : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public string playing { get; private set; }

        public void Play(string stateName) => playing = stateName;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// What OnCollisionEnter receives; the host makes one for the object that hits.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Canvas : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
