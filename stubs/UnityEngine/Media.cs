// Stand-in for the Unity engine's rendering, animation, sound, UI and navigation: there is no
// renderer, sound device or path finding here, so each only keeps what it was told.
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

    public class Animator : Behaviour
    {
        HashSet<string> set = new HashSet<string>();

        public void SetBool(string name, bool value)
        {
            if (value)
            {
                set.Add(name);
            }
            else
            {
                set.Remove(name);
            }
        }

        public void SetTrigger(string name)
        {
            set.Add(name);
        }

        public bool GetBool(string name)
        {
            return set.Contains(name);
        }
    }

    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying;
        /// <summary>
        /// The playback position; the host moves it on, as there is no sound device.
        /// </summary>
        public float time;

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = true;
        }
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

        public void SetDestination(Vector3 target)
        {
            destination = target;
        }
    }
}
