// Stand-in for Unity's BoxCollider, AudioSource, Animator and ParticleSystem: state the scripts set
// and read, kept so that the screen and the tests can tell what happened. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {

    public class Collider : Component {
        public bool enabled = true;
        internal int id;
    }

    public class BoxCollider : Collider {

        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The box scaled by lossyScale, turned by the rotation, as the axis-aligned box that holds it.</summary>
        internal void Bounds(out Vector3 min, out Vector3 max) {
            Vector3 scale = transform.lossyScale;
            Quaternion rotation = transform.rotation;
            Vector3 middle = transform.position + rotation * Vector3.Scale(scale, center);
            Vector3 half = Vector3.Scale(scale, size) * 0.5f;
            Vector3 ax = rotation * Vector3.right * Mathf.Abs(half.x);
            Vector3 ay = rotation * Vector3.up * Mathf.Abs(half.y);
            Vector3 az = rotation * Vector3.forward * Mathf.Abs(half.z);
            Vector3 extent = new Vector3(
                Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x),
                Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y),
                Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
            min = middle - extent;
            max = middle + extent;
        }
    }

    public class AudioClip : Object {
        public AudioClip(string name) {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour {

        /// <summary>The clip names of the one-shots that sounded (not muted), oldest first.</summary>
        public static readonly List<string> played = new List<string>();

        public AudioClip clip;
        public bool mute;
        private bool playing;

        public bool isPlaying {
            get { return playing; }
        }

        public void Play() {
            playing = true;
        }

        public void Stop() {
            playing = false;
        }

        public void PlayOneShot(AudioClip oneShot) {
            if (!mute && oneShot != null) {
                played.Add(oneShot.name);
            }
        }
    }

    /// <summary>
    /// Parameters are kept as set. A placeholder clip plays while its bool parameter is on and sends
    /// its event to the object's behaviours each time it reaches the event's time.
    /// </summary>
    public class Animator : Behaviour {

        public class ClipEvent {
            public string whileBool;
            public float time;
            public string functionName;
        }

        public ClipEvent[] clipEvents = new ClipEvent[0];
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private readonly Dictionary<ClipEvent, float> clipTimes = new Dictionary<ClipEvent, float>();

        public void AddClipEvent(string whileBool, float time, string functionName) {
            List<ClipEvent> events = new List<ClipEvent>(clipEvents);
            events.Add(new ClipEvent { whileBool = whileBool, time = time, functionName = functionName });
            clipEvents = events.ToArray();
        }

        public void SetBool(string name, bool value) {
            parameters[name] = value;
        }

        public bool GetBool(string name) {
            return parameters.TryGetValue(name, out object value) && value is bool on && on;
        }

        public void SetFloat(string name, float value) {
            parameters[name] = value;
        }

        public void SetTrigger(string name) {
            parameters[name] = "trigger";
        }

        internal List<string> Advance(float deltaTime) {
            List<string> reached = new List<string>();
            foreach (ClipEvent clipEvent in clipEvents) {
                if (!enabled || !GetBool(clipEvent.whileBool)) {
                    clipTimes[clipEvent] = 0f;
                    continue;
                }
                clipTimes.TryGetValue(clipEvent, out float time);
                time += deltaTime;
                if (clipEvent.time <= time) {
                    time -= clipEvent.time;
                    reached.Add(clipEvent.functionName);
                }
                clipTimes[clipEvent] = time;
            }
            return reached;
        }
    }

    public class ParticleSystem : Component {

        public float duration = 1f;
        private readonly float madeTime = Time.time;

        public bool isStopped {
            get { return madeTime + duration <= Time.time; }
        }
    }
}
