// Stand-in for the Unity engine (not rebuilt): the engine components that the game's code sets
// or plays. Sound is not heard: an AudioSource keeps what it plays and for how long.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class Font : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool loop;
        public AudioClip clip;
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        private bool playing;
        private float playStart;

        /// <summary>
        /// From Play until Stop, or until a non-looping clip's length has passed.
        /// </summary>
        public bool isPlaying
        {
            get { return this.playing && this.clip != null && (this.loop || Time.time - this.playStart < this.clip.length); }
        }

        public void Play()
        {
            this.playing = true;
            this.playStart = Time.time;
        }

        public void Stop()
        {
            this.playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            this.oneShots.Add(clip);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public Color backgroundColor;
    }

    public class CapsuleCollider : Component
    {
        public float radius;
        public float height;
        public Vector3 center;
    }

    /// <summary>
    /// Plays named animations; the stand-in keeps which one plays.
    /// </summary>
    public class Animation : Behaviour
    {
        private string playing = string.Empty;

        public void CrossFade(string animation, float fadeLength)
        {
            this.playing = animation;
        }

        public bool IsPlaying(string animation)
        {
            return this.playing == animation;
        }
    }

    public static class Social
    {
        public static readonly List<KeyValuePair<string, double>> reported = new List<KeyValuePair<string, double>>();

        /// <summary>
        /// Stands in for the achievements service, which is not rebuilt: each report is kept.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
        {
            Social.reported.Add(new KeyValuePair<string, double>(achievementID, progress));
            callback(true);
        }
    }

    /// <summary>
    /// A real HTTP GET of the url; text is the body. .NET's proxy setting (http_proxy or
    /// HttpClient.DefaultProxy) decides where the request goes.
    /// </summary>
    public class WWW
    {
        private readonly System.Threading.Tasks.Task<string> body;

        public WWW(string url)
        {
            System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
            this.body = client.GetStringAsync(url);
        }

        public bool isDone
        {
            get { return this.body.IsCompleted; }
        }

        public string text
        {
            get { return this.body.Result; }
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Moves straight toward its destination at its speed each frame (no navigation mesh).
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed;
        public float acceleration;
        public float height;
        public Vector3 destination;
        public bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            this.destination = target;
            this.hasPath = true;
            return true;
        }

        internal override void EngineUpdate()
        {
            if (!this.hasPath)
            {
                return;
            }
            Vector3 way = this.destination - this.transform.position;
            float step = this.speed * Time.deltaTime;
            this.transform.position = way.magnitude <= step ? this.destination : this.transform.position + way * (step / way.magnitude);
            this.hasPath = this.transform.position != this.destination;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }
}
