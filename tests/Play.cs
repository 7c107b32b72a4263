using UnityEngine;
using Xunit;

// The engine's frame loop and scene are one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SiegeSong.Tests
{
    static class Play
    {
        /// <summary>
        /// Builds the scene as the start does and runs its first frame, in which the scripts start.
        /// </summary>
        public static Scene Scene()
        {
            var scene = SiegeSong.Scene.Build();
            Frames(1);
            return scene;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Engine.RunFrame(1f / 30);
        }
    }
}
