// A plain stand-in for the Unity engine, which can't run here.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>A list of listeners that Invoke calls in order.</summary>
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ForEach(call => call());
    }
}
