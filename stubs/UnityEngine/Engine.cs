// Stand-in for the game engine's player loop, not the engine: it loads scenes through the host's builder
// and runs their frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        private static Action<int> builder;

        public static void Start(int levelCount, Action<int> build, int level)
        {
            Application.levelCount = levelCount;
            builder = build;
            PlayerPrefs.entries.Clear();
            Input.held = Input.heldBefore = new HashSet<KeyCode>();
            Load(level);
        }

        // Awake on new behaviours, Start, FixedUpdate, the physics step, Update and OnGUI; a click gets its
        // own GUI pass before the one that is recorded. A level asked for is loaded at the end.
        public static void Frame(IEnumerable<KeyCode> keys, float[] click = null)
        {
            Input.held = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            Send("FixedUpdate");
            Physics.Step();
            Send("Update");
            if (click != null)
            {
                GUI.click = click;
                Send("OnGUI");
                GUI.click = null;
            }
            GUI.drawn.Clear();
            Send("OnGUI");
            Input.heldBefore = Input.held;
            if (Application.levelToLoad is int level)
            {
                Load(level);
            }
        }

        private static void Load(int level)
        {
            GameObject.all.Clear();
            Application.levelToLoad = null;
            Application.loadedLevel = level;
            builder(level);
        }

        private static List<MonoBehaviour> Behaviours() => GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Call(message);
            }
        }
    }
}
