// A plain stand-in for Unity's engine (not Unity itself): the live scene and one frame step, in
// Unity's order, for the program that plays the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();

        /// <summary>
        /// What builds each scene, by build index, as the host registers it.
        /// </summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        internal static int? SceneToLoad;

        private static readonly HashSet<MonoBehaviour> _started = new HashSet<MonoBehaviour>();
        private static List<(Collider, Collider)> _touching = new List<(Collider, Collider)>();

        /// <summary>
        /// Every live object leaves, and the scene registered for the build index is built.
        /// </summary>
        public static void Load(int buildIndex)
        {
            Objects.Clear();
            _started.Clear();
            _touching.Clear();
            SceneToLoad = null;
            Console.WriteLine($"scene {buildIndex} loaded");
            Scenes[buildIndex]();
        }

        /// <summary>
        /// One frame: Start for each behaviour not yet started, then the trigger messages, then
        /// Update, then a scene load asked for during the frame.
        /// </summary>
        public static void Step()
        {
            foreach (var behaviour in Live<MonoBehaviour>())
                Begin(behaviour);

            var colliders = Live<Collider>();
            var touching = new List<(Collider, Collider)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                        touching.Add((colliders[i], colliders[j]));
                }
            }
            foreach (var pair in touching)
                Send(pair, _touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in _touching.Except(touching).ToList())
                Send(pair, "OnTriggerExit");
            _touching = touching;

            foreach (var behaviour in Live<MonoBehaviour>())
            {
                if (IsLive(behaviour))
                {
                    Begin(behaviour);
                    Call(behaviour, "Update");
                }
            }

            if (SceneToLoad is int index)
                Load(index);
        }

        private static List<T> Live<T>()
        {
            return Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        private static bool IsLive(Component component)
        {
            return component.gameObject.activeSelf && Objects.Contains(component.gameObject);
        }

        private static void Begin(MonoBehaviour behaviour)
        {
            if (_started.Add(behaviour))
                Call(behaviour, "Start");
        }

        /// <summary>
        /// Each side's behaviours get the message with the other side's collider.
        /// </summary>
        private static void Send((Collider, Collider) pair, string message)
        {
            foreach (var (to, other) in new[] { pair, (pair.Item2, pair.Item1) })
            {
                foreach (var behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (IsLive(behaviour))
                        Call(behaviour, message, other);
                }
            }
        }

        /// <summary>
        /// Messages go by name to a method the class declares, public or private.
        /// </summary>
        private static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
