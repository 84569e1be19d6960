// A plain stand-in for the Unity engine and its UI: only the members that Boggle and the example
// call. Objects keep their components and children as Unity's do; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // Copies the whole object of original, its components and children with them, under parent.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Component
        {
            var source = original.gameObject;
            // Position and rotation are ignored in this stub, unlike Unity, which places the copy
            // at them.
            return (T)source.Copy(parent).components[source.components.IndexOf(original)];
        }

        public static void Destroy(GameObject obj)
        {
            // Destroy only detaches the object from its parent in this stub, unlike Unity, which
            // destroys the object and its components at the end of the frame.
            obj.transform.SetParent(null);
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();

        public GameObject()
        {
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject();
            foreach (var component in components.Skip(1))
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(copy.transform);
            }
            copy.transform.SetParent(parent);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new();
        private Transform parent;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        // Walks a copy of the children, so that a child may be destroyed during the walk.
        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive)
        {
            return System.Random.Shared.Next(minInclusive, maxExclusive);
        }
    }

    public struct Vector3
    {
        public static Vector3 zero => default;
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public class TextAreaAttribute : System.Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class GridLayoutGroup : Component
    {
        public int constraintCount;
    }
}
