// Stands in for the Unity engine (not rebuilt): animation, sound, particles and rendering are plain
// holders of state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Animation : Behaviour
    {
        /// <summary>The clip playing now, or null; a clip plays until another is started or Stop.</summary>
        public string playing;

        public bool Play() { playing = "default"; return true; }
        /// <summary>
        /// Returns true for any name; Unity returns false when the clip cannot be played.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation, float fadeLength = 0.3f) { playing = animation; }
        public void Stop() { playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>How many times Play was called.</summary>
        public int plays;

        public void Play() { isPlaying = true; plays++; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Does nothing here; Unity spawns a temporary object that plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get { return system.emissionEnabled; } set { system.emissionEnabled = value; } }
        }

        public bool emissionEnabled = true;
        public float startSize = 1, startSpeed = 5, startLifetime = 5;

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public void Clear() { }
        public void Play() { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
}
