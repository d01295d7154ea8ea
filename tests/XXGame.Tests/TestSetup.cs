using System.Reflection;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene and one clock for the process, as Unity does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XXGame.Tests
{
    public static class NewRun
    {
        /// <summary>
        /// Before a test starts the game again in this process: no scene and no event listeners left from the game
        /// before, as in a new run of the player.
        /// </summary>
        public static void Begin()
        {
            PlayerLoop.Reset();
            typeof(Dispatcher).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
