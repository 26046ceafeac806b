// Stand-in for the Unity engine's UI and event modules (not Unity's code): only the members that
// the game's scripts use. A click is the host calling the script's method.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> call) => listeners.Add(call);

        public void Invoke(T value)
        {
            foreach (Action<T> call in listeners.ToArray())
                call(value);
        }
    }
}
