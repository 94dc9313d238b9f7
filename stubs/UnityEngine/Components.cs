// Stand-in for the Unity engine (not available here): the built-in components the scripts touch — AudioSource
// (plays in game time: isPlaying until the clip length elapses), Camera, renderers, colliders, rigidbodies.
// Apart from AudioSource they are plain data holders; nothing is drawn or simulated.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        float playStarted = -1f;
        bool paused;

        public bool isPlaying
        {
            get
            {
                if (playStarted < 0f || paused || clip == null) return false;
                if (loop) return true;
                return Time.time - playStarted < clip.length;
            }
        }

        public float time { get { return playStarted < 0f ? 0f : Time.time - playStarted; } set { } }

        public void Play() { playStarted = Time.time; paused = false; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { playStarted = -1f; paused = false; }
        public void Pause() { paused = true; }
        public void PlayOneShot(AudioClip oneShot) { }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class Camera : Behaviour
    {
        public float depth;
        public int cullingMask = -1;

        public static Camera main
        {
            get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; }
        }

        // Nothing is drawn: screen and world coordinates are taken as the same.
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Bounds bounds;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(Size, transform.lossyScale)); } }
        internal virtual Vector3 Size { get { return Vector3.zero; } }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 Size { get { return size; } }
    }

    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 Size { get { return Vector3.one * (radius * 2); } }
    }

    /// <summary>What OnCollisionEnter receives; no physics runs, so only a host or test sends it.</summary>
    public sealed class Collision
    {
        public Collider collider;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 center = Vector2.zero;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public Vector2 center = Vector2.zero;
    }

    public sealed class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public sealed class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        /// <summary>No physics runs: a force just adds to the velocity it holds (unit mass, one step).</summary>
        public void AddForce(Vector3 force) { if (!isKinematic) velocity += force; }
    }

    public sealed class Rigidbody2D : Component
    {
        public bool isKinematic;
    }
}
