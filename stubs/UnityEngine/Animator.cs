// A plain stand-in for the Unity engine, which can't run here.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Holds the animation parameters that scripts write; a trigger reads as a bool that is set.</summary>
    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, float> parameters = new();

        public void SetTrigger(string name) => parameters[name] = 1;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name) != 0;
        public float GetFloat(string name) => parameters.GetValueOrDefault(name);
        public int GetInteger(string name) => (int)parameters.GetValueOrDefault(name);
    }
}
