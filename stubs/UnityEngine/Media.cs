// Stand-in for the Unity engine's rendering, animation, sound, UI and navigation: there is no
// renderer, sound device or path finding here, so each only keeps what it is told.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    /// <summary>
    /// Keeps the bools and triggers set; GetBool reads either.
    /// </summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetTrigger(string name) => parameters[name] = true;

        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }

    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation) => playing = animation;

        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying;
        /// <summary>
        /// The playback position, which Play sets back to the start; the host moves it on.
        /// </summary>
        public float time;

        public void Play() => (isPlaying, time) = (true, 0);

        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float stoppingDistance;

        public void SetDestination(Vector3 target) => destination = target;
    }
}
