// Stand-in for Unity's player loop and its small services (Time, Input, Camera.main, Resources,
// PlayerPrefs): scene load, frames of 1/30 s, Instantiate, deferred Destroy and trigger physics
// between BoxColliders, as shared/design.md lists them. Not Unity: only what the scripts rely on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

    public static class Engine {

        public const float FRAME_TIME = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static HashSet<(int, int)> contacts = new HashSet<(int, int)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool loaded;
        private static int nextColliderId;

        /// <summary>Script errors, each logged once, as Unity's console would show them.</summary>
        public static readonly List<string> errors = new List<string>();

        /// <summary>Forgets the scene and every engine state, for a fresh start.</summary>
        public static void Reset() {
            objects.Clear();
            behaviours.Clear();
            awoken.Clear();
            started.Clear();
            toDestroy.Clear();
            contacts.Clear();
            errors.Clear();
            loaded = false;
            Time.deltaTime = 0f;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.held.Clear();
            PlayerPrefs.Forget();
            AudioSource.played.Clear();
            Advertisements.Advertisement.Reset();
        }

        /// <summary>Keeps a built object out of the scene: a prefab, only ever copied.</summary>
        public static GameObject MakePrefab(GameObject obj) {
            obj.asset = true;
            return obj;
        }

        /// <summary>Scene load: every Awake, in creation order. Start and Update come with the frames.</summary>
        public static void Load() {
            loaded = true;
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
                AwakeIfActive(behaviour);
            }
        }

        /// <summary>
        /// Each frame lasts exactly 1/30 s times timeScale, not the real elapsed time as in Unity.
        /// Trigger messages come once per frame, just before Update, rather than in Unity's fixed
        /// physics steps.
        /// </summary>
        public static void Frame() {
            Time.deltaTime = FRAME_TIME * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
                if (IsLive(behaviour) && behaviour.enabled && awoken.Contains(behaviour) && started.Add(behaviour)) {
                    Send(behaviour, "Start");
                }
            }
            TriggerPhysics();
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
                if (IsLive(behaviour) && behaviour.enabled && started.Contains(behaviour)) {
                    Send(behaviour, "Update");
                }
            }
            foreach (GameObject obj in objects.ToArray()) {
                Animator animator = obj.GetComponent<Animator>();
                if (animator != null && obj.inScene && obj.activeInHierarchy) {
                    foreach (string function in animator.Advance(Time.deltaTime)) {
                        SendMessage(obj, function);
                    }
                }
            }
            FlushDestroys();
        }

        internal static void Register(GameObject obj) {
            objects.Add(obj);
        }

        internal static void Register(Component component) {
            if (component is MonoBehaviour behaviour) {
                behaviours.Add(behaviour);
            }
            if (component is Collider collider) {
                collider.id = ++nextColliderId;
            }
        }

        /// <summary>Awake for every behaviour in the tree that is now active and has not had it.</summary>
        internal static void AwakeTree(GameObject obj) {
            if (!loaded) {
                return;
            }
            foreach (Component component in obj.components.ToArray()) {
                if (component is MonoBehaviour behaviour) {
                    AwakeIfActive(behaviour);
                }
            }
            foreach (Transform child in obj.transform) {
                AwakeTree(child.gameObject);
            }
        }

        private static void AwakeIfActive(MonoBehaviour behaviour) {
            // Only Awake is sent here. OnEnable is never sent, unlike Unity, which calls it right
            // after Awake and again each time the behaviour becomes enabled.
            if (IsLive(behaviour) && awoken.Add(behaviour)) {
                Send(behaviour, "Awake");
            }
        }

        private static bool IsLive(MonoBehaviour behaviour) {
            return !behaviour.destroyed && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
        }

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation) {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(original, null, map, sources);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component source in sources) {
                CopyFields(source, (Component)map[source], map);
            }
            AwakeTree(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> sources) {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.activeSelfFlg = source.activeSelfFlg;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components) {
                if (component is Transform || component.destroyed) {
                    continue;
                }
                Component made = (Component)Activator.CreateInstance(component.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                Register(made);
                map[component] = made;
                sources.Add(component);
            }
            foreach (Transform child in source.transform) {
                CopyTree(child.gameObject, copy.transform, map, sources);
            }
            return copy;
        }

        /// <summary>Public and [SerializeField] fields; references into the copied tree go to their copies.</summary>
        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map) {
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType) {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    // Arrays and lists other than GameObject[] stay shared with the original,
                    // where Unity's Instantiate copies serialized collections. Public fields of
                    // types Unity does not serialize, such as dictionaries, are copied here as
                    // references, where Unity leaves them at their initial value.
                    if (field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false))) {
                        continue;
                    }
                    object value = field.GetValue(source);
                    if (value is Object obj && map.TryGetValue(obj, out Object mapped)) {
                        value = mapped;
                    } else if (value is GameObject[] array) {
                        GameObject[] mappedArray = new GameObject[array.Length];
                        for (int i = 0; i < array.Length; i++) {
                            mappedArray[i] = array[i] != null && map.TryGetValue(array[i], out Object inCopy) ? (GameObject)inCopy : array[i];
                        }
                        value = mappedArray;
                    }
                    field.SetValue(copy, value);
                }
            }
        }

        internal static void Destroy(Object obj) {
            if (!(obj is null)) {
                toDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Destroyed behaviours get no OnDisable or OnDestroy, unlike Unity, which sends both.
        /// </summary>
        private static void FlushDestroys() {
            foreach (Object obj in toDestroy) {
                if (obj is GameObject gameObject) {
                    if (!(gameObject.transform.parent is null)) {
                        gameObject.transform.parent.children.Remove(gameObject.transform);
                    }
                    DestroyTree(gameObject);
                } else if (obj is Component component) {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
            toDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        private static void DestroyTree(GameObject obj) {
            foreach (Transform child in obj.transform) {
                DestroyTree(child.gameObject);
            }
            obj.destroyed = true;
            foreach (Component component in obj.components) {
                component.destroyed = true;
            }
        }

        /// <summary>
        /// Each pair of enabled BoxColliders on active objects whose boxes overlap: Enter when the
        /// pair starts to overlap, Stay while it goes on, to the behaviours of each side's object.
        /// </summary>
        private static void TriggerPhysics() {
            // Any two enabled BoxColliders on different objects meet, with no Rigidbody or
            // isTrigger needed, and other collider shapes are ignored, unlike Unity. Overlap is
            // tested on axis-aligned bounds only, and OnTriggerExit is never sent when a pair
            // stops overlapping.
            List<(BoxCollider collider, Vector3 min, Vector3 max)> boxes = new List<(BoxCollider, Vector3, Vector3)>();
            foreach (GameObject obj in objects) {
                if (!obj.inScene || !obj.activeInHierarchy) {
                    continue;
                }
                foreach (Component component in obj.components) {
                    if (component is BoxCollider box && box.enabled) {
                        box.Bounds(out Vector3 min, out Vector3 max);
                        boxes.Add((box, min, max));
                    }
                }
            }
            HashSet<(int, int)> now = new HashSet<(int, int)>();
            for (int i = 0; i < boxes.Count; i++) {
                for (int j = i + 1; j < boxes.Count; j++) {
                    var a = boxes[i];
                    var b = boxes[j];
                    if (a.collider.gameObject == b.collider.gameObject
                        || a.max.x < b.min.x || b.max.x < a.min.x
                        || a.max.y < b.min.y || b.max.y < a.min.y
                        || a.max.z < b.min.z || b.max.z < a.min.z) {
                        continue;
                    }
                    (int, int) key = (a.collider.id, b.collider.id);
                    now.Add(key);
                    string message = contacts.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter";
                    SendTrigger(a.collider.gameObject, message, b.collider);
                    SendTrigger(b.collider.gameObject, message, a.collider);
                }
            }
            contacts = now;
        }

        private static void SendTrigger(GameObject obj, string message, Collider other) {
            foreach (Component component in obj.components.ToArray()) {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed) {
                    Send(behaviour, message, other);
                }
            }
        }

        /// <summary>Calls the method on every behaviour of the object that has one, as SendMessage does.</summary>
        private static void SendMessage(GameObject obj, string function) {
            foreach (Component component in obj.components.ToArray()) {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed) {
                    Send(behaviour, function);
                }
            }
        }

        /// <summary>The method of the most-derived class that declares it, whatever its access.</summary>
        private static void Send(MonoBehaviour behaviour, string name, Collider argument = null) {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method)) {
                Type[] parameters = argument is null ? Type.EmptyTypes : new[] { typeof(Collider) };
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                }
                methods[(type, name)] = method;
            }
            if (method == null) {
                return;
            }
            try {
                method.Invoke(behaviour, argument is null ? null : new object[] { argument });
            } catch (TargetInvocationException e) {
                LogError(e.InnerException, type.Name + "." + name);
            }
        }

        /// <summary>A script's exception is logged, once, and the frame goes on, as in Unity.</summary>
        public static void LogError(Exception e, string where) {
            string error = e.GetType().Name + " in " + where + ": " + e.Message;
            // Each distinct message is written only once, where Unity's console logs every
            // occurrence.
            if (!errors.Contains(error)) {
                errors.Add(error);
                Console.Error.WriteLine(error + Environment.NewLine + e.StackTrace);
            }
        }
    }

    public static class Time {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
    }

    public enum KeyCode {
        RightArrow,
        LeftArrow
    }

    public static class Input {

        /// <summary>The keys the host holds down.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>
        /// Answers only from the keys a host has put in held; no keyboard is read.
        /// </summary>
        public static bool GetKey(KeyCode key) {
            return held.Contains(key);
        }
    }

    public class Camera : Behaviour {

        /// <summary>The active object tagged MainCamera that has a Camera.</summary>
        public static Camera main {
            get {
                // The Camera's enabled flag is not checked, unlike Unity, which returns only an
                // enabled camera.
                foreach (GameObject obj in GameObject.FindGameObjectsWithTag("MainCamera")) {
                    if (obj.GetComponent<Camera>() != null) {
                        return obj.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }
    }

    public static class Resources {
        /// <summary>
        /// Does nothing and returns nothing, unlike Unity, which unloads assets no longer
        /// referenced and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() {
        }
    }

    /// <summary>
    /// Kept in a plain text file of key=value lines, written on each Set: the file named by the
    /// environment variable PLAYERPREFS, else playerprefs.txt in the working directory.
    /// </summary>
    public static class PlayerPrefs {

        private static Dictionary<string, string> values;

        private static string FilePath {
            get {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
                return string.IsNullOrEmpty(path) ? "playerprefs.txt" : path;
            }
        }

        internal static void Forget() {
            values = null;
        }

        private static Dictionary<string, string> Values() {
            if (values == null) {
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath)) {
                    foreach (string line in File.ReadAllLines(FilePath)) {
                        int at = line.IndexOf('=');
                        if (0 < at) {
                            values[line.Substring(0, at)] = line.Substring(at + 1);
                        }
                    }
                }
            }
            return values;
        }

        private static void Save() {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values) {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            // The file is rewritten on every Set, where Unity writes its preferences at quit or on
            // PlayerPrefs.Save.
            File.WriteAllLines(FilePath, lines);
        }

        public static string GetString(string key, string defaultValue) {
            return Values().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value) {
            Values()[key] = value;
            Save();
        }

        public static float GetFloat(string key, float defaultValue) {
            return Values().TryGetValue(key, out string value)
                && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed) ? parsed : defaultValue;
        }

        public static void SetFloat(string key, float value) {
            SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
