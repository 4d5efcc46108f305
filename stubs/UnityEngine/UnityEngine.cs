// A plain stand-in for the Unity engine: only the members that the scripts in src/ call, plus the few
// hooks that the example host needs to drive a frame. It is not a renderer: what GUI draws is recorded,
// not painted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Objects handed to Destroy; the host destroys them at the end of the frame.</summary>
        static readonly List<Object> pendingDestroys = new List<Object>();
        bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False for null and for a destroyed object.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static Object Instantiate(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject copy = ((GameObject)original).Copy();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                pendingDestroys.Add(obj);
        }

        /// <summary>Host hook: runs the destroys of this frame. A destroyed object leaves its parent.</summary>
        public static void DestroyPending()
        {
            foreach (Object obj in pendingDestroys)
            {
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    gameObject.transform.parent = null;
                    foreach (Component component in gameObject.components)
                        component.destroyed = true;
                }
            }
            pendingDestroys.Clear();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool active = true;
        public Transform transform { get; }
        public Renderer renderer => GetComponent<Renderer>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>The components of this object and of its children, active objects only.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            if (!active)
                return new T[0];
            return components.OfType<T>()
                .Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>()))
                .ToArray();
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>A copy of this object with its components and children; a renderer gets its own materials.</summary>
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { active = active };
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                if (clone is Renderer renderer)
                    renderer.materials = renderer.materials.Select(m => new Material { name = m.name, mainTexture = m.mainTexture }).ToArray();
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy().transform.parent = copy.transform;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class Renderer : Component
    {
        Material[] ownMaterials = new Material[0];

        /// <summary>This renderer's own materials; setting copies the array in.</summary>
        public Material[] materials
        {
            get => ownMaterials;
            set => ownMaterials = (Material[])value.Clone();
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public Mesh sharedMesh;
    }

    public class Mesh : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class GUISkin : Object { }

    public struct Color { }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public class GUI
    {
        public static GUISkin skin;

        /// <summary>Host hook: the click of this pass in GUI pixels from the top left; a button uses it up.</summary>
        public static (float x, float y)? click;

        /// <summary>Host hook: what was drawn, in order.</summary>
        public static readonly List<(string kind, string label, Rect position)> drawn = new List<(string, string, Rect)>();

        public static void Box(Rect position, string text) => drawn.Add(("Box", text, position));

        public static bool Button(Rect position, string text)
        {
            drawn.Add(("Button", text, position));
            if (click is var (x, y) && x >= position.x && x < position.x + position.width
                && y >= position.y && y < position.y + position.height)
            {
                click = null;
                return true;
            }
            return false;
        }

        public static void DrawTexture(Rect position, Texture image) => drawn.Add(("Texture", image?.name, position));
    }

    public class Screen
    {
        public static int width, height;
    }

    public enum KeyCode { Escape }

    public class Input
    {
        /// <summary>Host hook: the key pressed in this frame.</summary>
        public static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public class Application
    {
        /// <summary>Host hook: whether Quit was called.</summary>
        public static bool quitCalled;

        public static void Quit() => quitCalled = true;
    }

    public class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public class Resources
    {
        /// <summary>Host hook: the assets that Load finds, by path.</summary>
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;
    }
}
