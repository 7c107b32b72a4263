// A plain stand-in for the Unity engine, which can't run here.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    /// <summary>Base of what the engine owns; once destroyed it compares equal to null.</summary>
    public class Object
    {
        internal static readonly List<Object> destroyAtFrameEnd = new();
        internal bool destroyed;

        /// <summary>Carried out at the end of the frame, so the rest of that frame can still read the object.</summary>
        public static void Destroy(Object obj) => destroyAtFrameEnd.Add(obj);

        static bool alive(Object obj) => obj is not null && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    /// <summary>A component that can be switched off.</summary>
    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>A script; the frame loop calls its Start, Update and LateUpdate, found by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
