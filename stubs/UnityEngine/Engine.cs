// Stand-in for Unity's player loop, Time and Input: what the scene host (the example, the tests)
// drives in place of the engine. Engine is not a Unity type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Forgets every object, key and report, and rereads PlayerPrefs, as a new start of the player.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            keys.Clear();
            Social.scores.Clear();
            Social.progress.Clear();
            Social.localUser = new LocalUser();
            PlayerPrefs.Path = PlayerPrefs.Path;
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keys.Add(key);
        }

        /// <summary>
        /// One frame: Awake once on every script of an active object (all before any Start), Start
        /// once before a script's first Update, then Update; destroyed objects go at its end, and a
        /// pending sign-in answers.
        /// </summary>
        public static void Frame()
        {
            // In this stub Awake runs only at the start of a Frame, for objects active at that
            // time, whereas Unity calls Awake as soon as an active object is created or
            // instantiated.
            Run("Awake", b => !b.awoken && (b.awoken = true));
            Run("Start", b => b.awoken && b.enabled && !b.started && (b.started = true));
            Run("Update", b => b.started && b.enabled);
            foreach (GameObject o in destroyed.OfType<GameObject>())
            {
                o.transform.SetParent(null);
                Remove(o);
            }
            destroyed.Clear();
            keys.Clear();
            Social.localUser.Answer();
        }

        /// <summary>Runs a [ContextMenu] item of a script, as the editor does.</summary>
        public static void RunContextMenu(MonoBehaviour script, string item)
        {
            Invoke(script, script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == item));
        }

        static void Run(string method, Func<MonoBehaviour, bool> due)
        {
            foreach (MonoBehaviour script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (script.gameObject.activeInHierarchy && due(script))
                    Invoke(script, script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            }
        }

        static void Invoke(MonoBehaviour script, MethodInfo method)
        {
            try
            {
                method?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static void Remove(GameObject o)
        {
            foreach (Transform child in o.transform)
                Remove(child.gameObject);
            objects.Remove(o);
        }

        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Clone(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component).ToList())
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Every field of a component is copied, private ones too, unless it is marked
                    // NonSerialized; Unity's Instantiate copies only serialized fields and leaves
                    // the rest at their defaults.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => c != original.transform))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform)
                Clone(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>References inside the copied object, listeners' targets too, point at the copy.</summary>
        static object Remap(object value, Dictionary<object, object> map)
        {
            // Listeners added at run time are copied and retargeted here, whereas Unity's
            // Instantiate keeps only persistent listeners, not those added with AddListener.
            if (value is UnityEvent e)
            {
                var copy = new UnityEvent();
                foreach (UnityAction call in e.calls)
                {
                    copy.AddListener(call.Target != null && map.TryGetValue(call.Target, out object target)
                        ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                        : call);
                }
                return copy;
            }
            return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, unlike Unity, where it is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public enum KeyCode
    {
        A, B, C, K
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
