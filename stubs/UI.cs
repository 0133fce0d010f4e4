// Stand-in for Unity's UnityEngine.UI and UnityEngine.Events, not Unity: the host clicks a button
// only while it is active and interactable.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        /// <summary>
        /// Takes a System.Action, where Unity's AddListener takes a UnityAction.
        /// </summary>
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Image : Component
    {
        public Color color = Color.white; // no sprite: art is a blank placeholder
    }
}
