// Stand-in for the Unity engine, which does not run here: sound, animation, particles and light.
// No sound is made and nothing is drawn; what a player would notice is printed as one line.
namespace UnityEngine
{
    /// <summary>A named clip with a length in seconds and no sound.</summary>
    public sealed class AudioClip : Object
    {
        public readonly float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public sealed class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float startedAt;

        /// <summary>From Play until the clip's length has passed, unless looping or stopped.</summary>
        public bool isPlaying => playing && clip && (loop || Time.time < startedAt + clip.length);

        public void Play()
        {
            playing = true;
            startedAt = Time.time;
            Engine.Print($"{name} plays {(clip ? clip.name : "nothing")}");
        }

        public void Stop() => playing = false;
    }

    public sealed class Animator : Component
    {
        public readonly List<string> triggers = new List<string>();
        float lastSetAt = -1;

        /// <summary>A trigger set again on the very next frame is the one still held, not a new one.</summary>
        public void SetTrigger(string trigger)
        {
            bool held = triggers.LastOrDefault() == trigger && lastSetAt >= Time.time - Time.deltaTime;
            lastSetAt = Time.time;
            if (held) return;
            triggers.Add(trigger);
            Engine.Print($"{name} animates {trigger}");
        }
    }

    public sealed class Animation : Component { }

    public sealed class ParticleSystem : Component
    {
        bool emitting = true;
        public EmissionModule emission => new EmissionModule(this);

        // No particles are simulated here: there are none to start or to drop.
        public void Play() { }
        public void Clear() { }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) => this.system = system;
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }

    public sealed class Light : Component
    {
        public bool enabled = true;
    }

    public sealed class CanvasRenderer : Component
    {
        float alpha = 1;
        public void SetAlpha(float value) => alpha = value;
        public float GetAlpha() => alpha;
    }
}
