// Stand-in for Unity: objects, GameObjects, components and behaviours of one static world (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As Unity's: a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => isNull(a) || isNull(b) ? isNull(a) && isNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool isNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            // Unlike Unity, destruction happens at once rather than after the current frame.
            // Passing a component instead of a GameObject fails at this cast, where Unity would
            // remove just that component.
            GameObject gameObject = (GameObject)obj;
            foreach (Transform child in gameObject.transform.children.ToArray())
                Destroy(child.gameObject);
            gameObject.SendMessage("OnDestroy");
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            gameObject.destroyed = true;
            gameObject.transform.setParent(null);
            Engine.objects.Remove(gameObject);
        }

        public static void Destroy(Object obj, float t) => Engine.timedDestroys.Add((obj, Time.time + t));

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keptOnLoad = true;

        // A copy of the original's object and its components, at position; returns the copy's T.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Unlike Unity, the children are not copied, the components are shallow member-wise
            // clones, and the rotation is ignored.
            GameObject source = (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            foreach (Component component in source.components.Skip(1))
                copy.addComponent((Component)component.MemberwiseClone());
            return copy.components[source.components.IndexOf(original as Component)] as T;
        }
    }

    public sealed class GameObject : Object
    {
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = (Transform)addComponent(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
                addComponent((Component)Activator.CreateInstance(type));
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => (T)addComponent(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>
        /// Only the flag changes here; Unity would also send OnEnable or OnDisable to the
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                Engine.send(component, methodName, value);
        }

        internal Component addComponent(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.send(component, "Awake", null);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs to the first yield at once; Engine.Update resumes it each frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.step();
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool ended;

        // A yielded Coroutine is waited for until it ends; anything else waits one frame.
        internal void step()
        {
            if (!(routine.Current is Coroutine awaited && !awaited.ended))
                ended = !routine.MoveNext();
        }
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
