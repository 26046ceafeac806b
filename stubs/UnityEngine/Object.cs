// Stand-in for the Unity engine (not Unity's code): objects, components and the transform
// hierarchy, with only the members that the game's scripts use. Engine.cs runs their lifecycle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null;

        public override string ToString() => name;

        /// <summary>The first such component on an object that is active in the hierarchy.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string value) => tag == value;

        /// <summary>Awake and Start of a new script run at the next Engine.Step, so its fields can be set first.</summary>
        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls the named method on every script of this object, as the physics engine sends its messages.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }

        /// <summary>Runs OnEnable or OnDisable of the scripts below that this turns on or off; turning off ends their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (value == active)
                return;
            List<MonoBehaviour> below = Below().ToList();
            List<bool> wasLive = below.Select(b => b.gameObject.activeInHierarchy).ToList();
            active = value;
            for (int i = 0; i < below.Count; i++)
            {
                MonoBehaviour behaviour = below[i];
                if (wasLive[i] == behaviour.gameObject.activeInHierarchy)
                    continue;
                if (!value)
                    Engine.StopCoroutines(behaviour);
                if (behaviour.awakened && behaviour.enabled)
                    behaviour.Call(value ? "OnEnable" : "OnDisable");
            }
        }

        IEnumerable<MonoBehaviour> Below()
        {
            return components.OfType<MonoBehaviour>().Concat(transform.Cast<Transform>().SelectMany(t => t.gameObject.Below()));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awakened, started;
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>Calls a script's own method by name, as the engine does, if the script has it.</summary>
        internal void Call(string methodName, params object[] args)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
                methods[(GetType(), methodName)] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }
}
