// Stand-in for Unity's engine core (UnityEngine.dll): objects, components and the hierarchy that
// the game's scripts use. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Each object, a component too, keeps its own name in this stub; in Unity a component's
        /// name is its GameObject's name.
        /// </summary>
        public string name { get; set; }

        /// <summary>Copies a GameObject with its children and components, field by field.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied in this stub, and anything else fails the cast;
            // Unity copies any Object.
            return (T)(Object)Engine.Copy((GameObject)(Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Position and rotation are ignored in this stub, unlike Unity, which places the copy
            // there.
            return Instantiate(original);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, where Unity gives plain objects a
            // Transform.
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent => parentTransform;

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// Only the horizontal axis is laid out: children sit side by side from their parent's left
    /// edge, each sizeDelta.x wide, and offsetMin.x shifts an object (and so its children).
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
        public Vector2 sizeDelta;

        internal float Left()
        {
            float x = offsetMin.x;
            if (parent is RectTransform p)
            {
                x += p.Left();
                foreach (RectTransform sibling in p.children.TakeWhile(c => c != this))
                {
                    if (sibling.gameObject.activeSelf)
                        x += sibling.sizeDelta.x;
                }
            }
            return x;
        }
    }
}
