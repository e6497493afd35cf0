// Stand-in for the Unity engine's player loop. Host-side, not Unity's API: the example registers
// the scene layouts here and steps the frames that call the behaviours' messages by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double fixedTime;

        internal class Call
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due;
        }

        /// <summary>
        /// Host-side: every loaded object, active or not.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Host-side: adds a scene to the build order; its build index is its place in the order.
        /// Adding a name again replaces its layout.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.Key == name);
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>
        /// Host-side: runs one frame: Start where due, FixedUpdate and physics every fixed step,
        /// Update, then the due Invokes.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.time += seconds;
            Time.deltaTime = seconds;
            Broadcast(null);
            while (fixedTime + Time.fixedDeltaTime <= Time.time + 0.0001)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Physics.Step();
            }
            Time.deltaTime = seconds;
            Broadcast("Update");
            foreach (Call call in invokes.Where(c => c.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.behaviour.destroyed)
                {
                    Send(call.behaviour, call.method, null);
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (GameObject gameObject in objects.ToList())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!behaviour.destroyed && behaviour.enabled && gameObject.activeInHierarchy && !behaviour.started)
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start", null);
                    }
                    if (message != null && !behaviour.destroyed && behaviour.enabled && gameObject.activeInHierarchy)
                    {
                        Send(behaviour, message, null);
                    }
                }
            }
        }

        internal static void Send(MonoBehaviour behaviour, string message, object argument)
        {
            (Type, string) key = (behaviour.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                }
                methods[key] = method;
            }
            object[] arguments = method == null || method.GetParameters().Length == 0 ? null : new[] { argument };
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
