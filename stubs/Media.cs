// Stand-in for Unity's rendering, sound, animation, UI text and video types. Nothing is drawn or
// heard: they hold what the scripts set, a sound and an animation remember that they were played,
// and a video's time runs with the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;

        public void SetTexture(string name, Texture value)
        {
            if (name == "_MainTex")
            {
                mainTexture = value;
            }
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Material skybox;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name))
                {
                    states[name] = new AnimationState();
                }
                return states[name];
            }
        }

        public void Play(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class Animator : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Video
{
    // Plays from the start while active; at its length it raises loopPointReached once.
    public class VideoPlayer : Component
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;
        public double length, time;
        bool reached;

        void OnEnable()
        {
            time = 0;
            reached = false;
        }

        void Update()
        {
            time += Time.deltaTime;
            if (!reached && time >= length)
            {
                reached = true;
                loopPointReached?.Invoke(this);
            }
        }
    }
}
