// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, SerializeField): only what the game's scripts call, plus what the start
// needs to build a scene. Unity itself is not on these machines; see shared/design.md.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    /// <summary>Marks a private field as serialized: Instantiate copies it.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    public class Object {

        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return other is Object o ? this == o : (other == null && destroyed);
        }

        public override int GetHashCode() {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Only a GameObject can be copied in this stub: passing a component gives a null source
        /// and a NullReferenceException, whereas Unity clones the component's whole GameObject and
        /// returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject;
            return (T)(Object)Engine.Copy(source, source.transform.position, source.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return (T)(Object)Engine.Copy(original as GameObject, position, rotation);
        }

        public static void Destroy(Object obj) {
            Engine.Destroy(obj);
        }
    }

    public sealed class GameObject : Object {

        public string tag = "Untagged";
        internal bool activeSelfFlg = true;
        internal bool asset;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, new Type[0]) {
        }

        /// <summary>As in Unity, naming RectTransform among the types makes a UI object.</summary>
        public GameObject(string name, params Type[] componentTypes) {
            this.name = name;
            transform = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
            foreach (Type type in componentTypes) {
                if (type != typeof(RectTransform)) {
                    AddComponent(type);
                }
            }
        }

        public bool activeSelf {
            get { return activeSelfFlg; }
        }

        public bool activeInHierarchy {
            get { return activeSelfFlg && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>In the scene: not a prefab and not under one.</summary>
        public bool inScene {
            get { return !destroyed && !transform.root.gameObject.asset; }
        }

        public void SetActive(bool value) {
            if (activeSelfFlg == value) {
                return;
            }
            activeSelfFlg = value;
            if (value) {
                Engine.AwakeTree(this);
            }
        }

        public T GetComponent<T>() {
            foreach (Component component in components) {
                if (component is T found && !component.destroyed) {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>() {
            List<T> found = new List<T>();
            foreach (Component component in components) {
                if (component is T match && !component.destroyed) {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type) {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Register(component);
            Engine.AwakeTree(this);
            return component;
        }

        /// <summary>The active object with this name; none if it is inactive or a prefab.</summary>
        public static GameObject Find(string name) {
            // Matches the whole name only; Unity reads a name containing '/' as a path through the
            // hierarchy, and this stub does not.
            foreach (GameObject obj in Engine.objects) {
                if (obj.name == name && obj.inScene && obj.activeInHierarchy) {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject obj in Engine.objects) {
                if (obj.tag == tag && obj.inScene && obj.activeInHierarchy) {
                    found.Add(obj);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object {

        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public string tag {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        /// <summary>
        /// A plain field in this stub: changing it runs no OnEnable or OnDisable, as it does in
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }
}
