// Stand-in for the Unity engine: sound and particles. Nothing is heard or drawn; a source plays for
// its clip's length, and a particle system keeps its state.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        private bool playing;
        private float playedTime;

        public float volume = 1;
        public AudioClip clip;

        /// <summary>From Play until the clip's length has played; false while paused.</summary>
        public bool isPlaying
        {
            get { return playing && clip != null && playedTime < clip.length; }
        }

        /// <summary>Starts the clip from its beginning.</summary>
        public void Play()
        {
            playing = true;
            playedTime = 0;
        }

        public void Pause()
        {
            playing = false;
        }

        /// <summary>A frame's time plays unless the listener is paused.</summary>
        internal void Advance(float deltaTime)
        {
            if (playing && !AudioListener.pause)
            {
                playedTime += deltaTime;
            }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        /// <summary>A playing system pauses; a paused or stopped one stays as it is.</summary>
        public void Pause()
        {
            if (isPlaying)
            {
                isPaused = true;
                isPlaying = false;
            }
        }

        public void Stop()
        {
            isPlaying = false;
            isPaused = false;
        }
    }

    /// <summary>A box: size in the object's scale.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        internal Rect WorldBox()
        {
            Vector3 scale = transform.lossyScale;
            float width = System.Math.Abs(size.x * scale.x), height = System.Math.Abs(size.y * scale.y);
            Vector3 center = transform.position;
            return new Rect(center.x - width / 2, center.y - height / 2, width, height);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }
}
