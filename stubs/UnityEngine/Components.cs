// Stand-in for the Unity engine (not Unity's code): the built-in components, assets and settings
// that the game's scripts use. Nothing is drawn, played or simulated: each keeps what it is told.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
        }
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public LightShadows shadows;
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        internal Renderer owner;

        public Material(string name) => this.name = name;

        /// <summary>A renderer's own copy, named with the suffix the engine gives the instances it makes.</summary>
        internal Material(Material source, Renderer owner) : this(source.name + " (Instance)")
        {
            color = source.color;
            foreach (KeyValuePair<string, Vector2> offset in source.offsets)
                offsets[offset.Key] = offset.Value;
            this.owner = owner;
        }

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[1];

        /// <summary>
        /// Reading gives the renderer its own copy of each material it does not own yet. The getter
        /// gives a copy of the array: a change counts only once it is assigned back.
        /// </summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < slots.Length; i++)
                    Own(i);
                return (Material[])slots.Clone();
            }
            set => slots = (Material[])value.Clone();
        }

        public Material material
        {
            get => Own(0);
            set => slots[0] = value;
        }

        Material Own(int slot)
        {
            if (slots[slot] != null && slots[slot].owner != this)
                slots[slot] = new Material(slots[slot], this);
            return slots[slot];
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

        /// <summary>Plays the default clip.</summary>
        public void Play() => playing = "";

        public void Play(string name) => playing = name;

        public bool isPlaying => playing != null;

        public bool IsPlaying(string name) => playing == name;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
    }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
        public static FogMode fogMode;
    }

    /// <summary>Saved settings, kept in memory for the run. A key holds one value of one kind.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float f ? f : 0;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        public static void Save()
        {
        }

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
