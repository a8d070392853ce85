/*
 * Stand-in for the Unity engine's object model (not the engine): Object, GameObject, Component,
 * Behaviour, MonoBehaviour and Transform, with only the members the game's scripts and the example
 * host call. Destroyed objects compare equal to null; only objects in the scene are found; a prefab
 * is a GameObject kept outside the scene that Instantiate copies in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject joins one static scene list when built and leaves it through Destroy or
    /// AsPrefab. Instantiate clones a GameObject tree with its components, points copied fields
    /// that referred into the original at the matching copies, then passes the copy to Engine.Wake.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(Alive(a), Alive(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o) != null;
        }

        static Object Alive(Object o)
        {
            return o is null || o.destroyed ? null : o;
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once in this stub, so the object compares equal to null
            // straight away; Unity delays Destroy until after the current update loop.
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                go.Kill();
            }
            else if (obj is Component c && !(obj is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is null || obj is Component))
                obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>The components of type T on active objects, in the order the objects were made.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied in this stub: a component passed as original reaches
            // Copy as null and throws there, while Unity copies the component's whole object and
            // returns the copied component.
            GameObject copy = GameObject.Copy(original as GameObject, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy as T;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject copy = GameObject.Copy(original as GameObject, parent);
            Engine.Wake(copy);
            return copy as T;
        }

        internal Object Shallow()
        {
            return (Object)MemberwiseClone();
        }
    }

    public sealed class GameObject : Object
    {
        static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool persistent, inScene, active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object") : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
                Enter();
        }

        internal static List<GameObject> Live()
        {
            return scene.ToList();
        }

        void Enter()
        {
            inScene = true;
            scene.Add(this);
        }

        internal void Kill()
        {
            destroyed = true;
            scene.Remove(this);
            foreach (Component c in components)
                c.destroyed = true;
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Kill();
        }

        /// <summary>Takes this object and its children out of the scene, to be used as a prefab.</summary>
        public GameObject AsPrefab()
        {
            scene.Remove(this);
            inScene = false;
            foreach (Transform child in transform)
                child.gameObject.AsPrefab();
            return this;
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            if (value)
                Engine.Wake(this);
            else
                Engine.StopInactive();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (inScene && !Engine.building && activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // An undefined tag simply finds nothing in this stub; Unity throws for a tag that is
            // not defined.
            return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        /// <summary>Copies an object with its children and components into the scene, pointing the
        /// copies' references to objects inside the original at their copies, as Instantiate does.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = Clone(original, map);
            root.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object o && map.ContainsKey(o))
                            f.SetValue(c, map[o]);
                        else if (value is Object[] array)
                        {
                            Array copy = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (array[i] != null && map.ContainsKey(array[i]))
                                    copy.SetValue(map[array[i]], i);
                            f.SetValue(c, copy);
                        }
                    }
            root.transform.SetParent(parent);
            return root;
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, true) { tag = original.tag, active = original.active };
            map[original] = copy;
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                var cc = (Component)c.Shallow();
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = null;
            foreach (Transform child in original.transform)
                Clone(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// Inactive children are searched too in this stub, unlike Unity's GetComponentInChildren
        /// without arguments, which skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
                if (found == null)
                    found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Start(this, routine);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            return StartCoroutine((IEnumerator)Engine.Send(this, methodName, value == null ? new object[0] : new[] { value }));
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Later(this, methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Later(this, methodName, time, repeatRate);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent { get { return parentTransform; } }
        public Transform root { get { return parent == null ? this : parent.root; } }
        /// <summary>
        /// Always the world forward axis in this stub, whatever the rotation; in Unity it turns
        /// with the transform.
        /// </summary>
        public Vector3 forward { get { return Vector3.forward; } }

        /// <summary>World position; parents only offset it (their rotation and scale are not applied).</summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        /// <summary>
        /// The local position is kept here, so the world position shifts by the new parent's
        /// offset; Unity's one-argument SetParent keeps the world position instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        public void Translate(float x, float y, float z)
        {
            localPosition += new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }

        /// <summary>Turns the object by angle degrees about axis; rotations are kept as summed Euler
        /// angles, and the position stays (the scripts turn objects about their own position).</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            eulerAngles += axis * angle;
        }
    }

    public class RectTransform : Transform
    {
    }
}
