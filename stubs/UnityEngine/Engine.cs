// A plain stand-in for the Unity engine, which can't run here.
using System.Linq;

namespace UnityEngine
{
    /// <summary>The engine's frame loop over the objects of the scene.</summary>
    public static class Engine
    {
        /// <summary>
        /// Start once on each enabled behaviour of an active object before its first Update, then
        /// Update on all of them, then LateUpdate, then this frame's Destroy calls.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            Time.time += deltaTime;
            var running = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            running.ForEach(b => b.Send("Update"));
            running.ForEach(b => b.Send("LateUpdate"));
            foreach (var obj in Object.destroyAtFrameEnd)
            {
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    GameObject.scene.Remove(gameObject);
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
            }
            Object.destroyAtFrameEnd.Clear();
        }

        /// <summary>Unloads every object, as loading another scene does.</summary>
        public static void Clear()
        {
            GameObject.scene.Clear();
            Object.destroyAtFrameEnd.Clear();
        }
    }

    /// <summary>The frame loop's clock, in seconds.</summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>Random numbers.</summary>
    public static class Random
    {
        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }
}
