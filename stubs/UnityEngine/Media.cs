// Plain stand-in for the Unity engine (not Unity's code): animation clips, sound, cameras, renderers and particles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A clip may turn its object from one local rotation to another while it plays.
    public class AnimationClip : Object
    {
        /// <summary>
        /// This is a settable field here, while Unity's AnimationClip.length is read-only and comes
        /// from the clip's curves.
        /// </summary>
        public float length = 1;
        public Vector3? from;
        public Vector3 to;
    }

    public class AnimationState
    {
        public float speed = 1;
        internal string name;
        internal AnimationClip clip;
        internal float time;
        internal bool playing;
    }

    public class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();
        Queue<string> queued = new Queue<string>();

        public void AddClip(AnimationClip clip, string newName) => states.Add(new AnimationState { name = newName, clip = clip });
        public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
        public bool isPlaying => states.Any(s => s.playing);

        public bool Play(string animation)
        {
            var s = this[animation];
            if (s is null) return false;
            Stop();
            s.time = 0;
            s.playing = true;
            return true;
        }

        public void PlayQueued(string animation)
        {
            if (isPlaying) queued.Enqueue(animation);
            else Play(animation);
        }

        public void Stop()
        {
            queued.Clear();
            foreach (var s in states) s.playing = false;
        }

        public void Stop(string name)
        {
            var s = this[name];
            if (s != null) s.playing = false;
        }

        internal void Advance(float dt)
        {
            foreach (var s in states.Where(s => s.playing).ToList())
            {
                s.time += dt * s.speed;
                float t = s.clip.length > 0 ? s.time / s.clip.length : 1;
                if (s.clip.from is Vector3 from) transform.localEulerAngles = Vector3.Lerp(from, s.clip.to, t);
                if (t >= 1) s.playing = false;
            }
            if (!isPlaying && queued.Count > 0) Play(queued.Dequeue());
        }

        internal override void Cloned()
        {
            states = states.Select(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed, time = s.time, playing = s.playing }).ToList();
            queued = new Queue<string>(queued);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play()
        {
            // This only adds an event line. A disabled source or one at zero volume records
            // nothing, while Unity plays a zero-volume source silently and warns about a disabled
            // one.
            if (enabled && gameObject.live && clip && volume > 0) EngineHost.Events.Add("sound " + clip.name);
        }
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        // The first enabled camera tagged MainCamera.
        public static Camera main => EngineHost.Live().Where(o => o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public void Emit() => EngineHost.Events.Add("particles at " + transform.position);
    }
}
