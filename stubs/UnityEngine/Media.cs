/*
 * Stand-in for the Unity engine's UI, sound, textures and colliders, which can't run here: labels,
 * sliders, audio sources that play for their clip's length, a mixer of named values, a texture
 * that encodes to a real PNG (there is no renderer: its pixels stay blank), and the attributes the
 * scripts carry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture2D : Object
    {
        public readonly int width, height;
        byte[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        internal override void Release()
        {
            pixels = null;
        }

        /// <summary>
        /// Unity's ReadPixels copies the source rectangle of the active render target into the
        /// texture at destX, destY; this empty body copies nothing.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
            return png.ToArray();
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake;
        public float time;
        public bool isPlaying { get; private set; }
        bool paused;

        public void Play()
        {
            time = 0f;
            isPlaying = true;
            paused = false;
        }

        public void Stop()
        {
            time = 0f;
            isPlaying = false;
            paused = false;
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }

        internal override void Wake()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        /// <summary>
        /// Sound plays on in real time, whatever the time scale; a clip that is not looped ends.
        /// </summary>
        internal void Advance(float seconds)
        {
            if (isPlaying && clip != null && (time += seconds) >= clip.length)
            {
                if (loop)
                {
                    time -= clip.length;
                }
                else
                {
                    Stop();
                }
            }
        }
    }

    public class BoxCollider : Component
    {
        public bool isTrigger;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call)
        {
            listeners += call;
        }

        public void Invoke(T0 arg0)
        {
            listeners?.Invoke(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public class SliderEvent : Events.UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        float current;

        /// <summary>
        /// A new value calls the listeners, as a slider moved by the player does.
        /// </summary>
        public float value
        {
            get => current;
            // Unity's Slider clamps the value to its minValue and maxValue, 0 to 1 by default,
            // before it compares and notifies; this setter keeps any value, so a slide to -20
            // stores -20.
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        /// <summary>
        /// The mixer's exposed parameters, each at 0 dB.
        /// </summary>
        public AudioMixer(params string[] exposedParameters)
        {
            foreach (string parameter in exposedParameters)
            {
                exposed[parameter] = 0f;
            }
        }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name))
            {
                return false;
            }
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return exposed.TryGetValue(name, out value);
        }
    }
}
