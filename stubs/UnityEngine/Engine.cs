// Stand-in for the Unity engine: the host's side, what Unity's player does. It registers and loads
// scenes, runs frames at a fixed step (messages, contacts, repeating calls, coroutines, the GUI,
// destroys), keeps the preferences file, and plays the device: buttons, touches and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public struct DrawnButton
        {
            public readonly Rect rect;
            public readonly GUIContent content;

            public DrawnButton(Rect rect, GUIContent content)
            {
                this.rect = rect;
                this.content = content;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly HashSet<string> heldButtons = new HashSet<string>();
        internal static int touchCount;
        internal static Vector2? tap;
        internal static List<DrawnButton> drawnButtons = new List<DrawnButton>();
        internal static string pendingLevel;
        internal static bool loading;

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();
        private static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();
        private static GameObject prefabHolder;

        /// <summary>Seconds a frame.</summary>
        private const float timeStep = 0.02f;

        public static string loadedLevel { get; private set; }

        /// <summary>The GUI buttons that the last frame drew, in drawing order.</summary>
        public static IReadOnlyList<DrawnButton> buttons { get; private set; } = new List<DrawnButton>();

        public static void RegisterScene(string name, Action builder)
        {
            scenes[name] = builder;
        }

        /// <summary>
        /// A new start of the player: every object gone, time at 0, nothing held, the screen's size,
        /// and the preferences read from prefsFile (in memory when null).
        /// </summary>
        public static void Boot(int screenWidth, int screenHeight, string prefsFile = null, int? randomSeed = null)
        {
            foreach (GameObject gameObject in objects)
            {
                MarkDestroyed(gameObject);
            }
            objects.Clear();
            toDestroy.Clear();
            contacts.Clear();
            heldButtons.Clear();
            touchCount = 0;
            tap = null;
            pendingLevel = null;
            loadedLevel = null;
            buttons = drawnButtons = new List<DrawnButton>();
            GUIUtility.hotControl = 0;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            Time.time = 0;
            Time.deltaTime = 0;
            Screen.width = screenWidth;
            Screen.height = screenHeight;
            Random.generator = randomSeed.HasValue ? new System.Random(randomSeed.Value) : new System.Random();
            PlayerPrefs.UseFile(prefsFile);
        }

        /// <summary>
        /// Loads a scene now: every object not kept by DontDestroyOnLoad goes, the builder makes the
        /// new ones, then Awake runs on them in creation order.
        /// </summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject gameObject in objects.Where(o => !o.keptOnLoad && o.transform.parent == null).ToList())
            {
                Object.Destroy(gameObject);
            }
            ApplyDestroys();
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            loadedLevel = name;
            AwakeAll(objects.ToArray());
        }

        /// <summary>Keeps the object as a prefab: under an inactive holder, which the scene owns.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            if (prefabHolder == null)
            {
                prefabHolder = new GameObject("Prefabs");
                prefabHolder.SetActive(false);
            }
            gameObject.transform.parent = prefabHolder.transform;
            return gameObject;
        }

        public static void SetButton(string buttonName, bool held)
        {
            if (held)
            {
                heldButtons.Add(buttonName);
            }
            else
            {
                heldButtons.Remove(buttonName);
            }
        }

        public static void SetTouches(int count)
        {
            touchCount = count;
        }

        /// <summary>Taps a point in GUI coordinates (origin top left) in the next frame.</summary>
        public static void Tap(Vector2 point)
        {
            tap = point;
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / timeStep); frame > 0; frame--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            // Every frame advances time by exactly 0.02 s, unlike Unity, where deltaTime follows
            // the real time each frame took.
            Time.deltaTime = timeStep;
            Time.time += timeStep;
            foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            {
                source.Advance(timeStep);
            }
            StartPending();
            Contacts();
            foreach (MonoBehaviour behaviour in Running())
            {
                Send(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                foreach (RepeatingCall call in behaviour.repeatingCalls.ToList())
                {
                    while (call.due <= Time.time + 1e-4f && Runs(behaviour))
                    {
                        call.due += call.interval > 0 ? call.interval : float.PositiveInfinity;
                        Send(behaviour, call.methodName);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                foreach (IEnumerator routine in behaviour.coroutines.ToList())
                {
                    if (!routine.MoveNext())
                    {
                        behaviour.coroutines.Remove(routine);
                    }
                }
            }
            GUIUtility.hotControl = 0;
            drawnButtons = new List<DrawnButton>();
            foreach (MonoBehaviour behaviour in Running())
            {
                // OnGUI is sent once per frame here, whereas Unity calls it once for each GUI
                // event, which is usually several times a frame.
                Send(behaviour, "OnGUI");
            }
            buttons = drawnButtons;
            tap = null;
            ApplyDestroys();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        internal static void AwakeAll(GameObject[] roots)
        {
            foreach (GameObject gameObject in objects.Where(o => roots.Any(root => IsInTree(o, root))).ToList())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!behaviour.awoken && !behaviour.destroyed && gameObject.activeInHierarchy && !loading)
                    {
                        behaviour.awoken = true;
                        Send(behaviour, "Awake");
                    }
                }
            }
        }

        private static bool IsInTree(GameObject gameObject, GameObject root)
        {
            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                if (t.gameObject == root)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Start, once, on each active and enabled behaviour that has not had it.</summary>
        private static void StartPending()
        {
            bool started = true;
            while (started)
            {
                started = false;
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    if (!behaviour.started && behaviour.awoken && Runs(behaviour))
                    {
                        behaviour.started = started = true;
                        Send(behaviour, "Start");
                    }
                }
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>The started behaviours, each checked again when its turn comes.</summary>
        private static IEnumerable<MonoBehaviour> Running()
        {
            return Behaviours().Where(b => b.started && Runs(b));
        }

        /// <summary>Enter, stay and exit for every pair of active colliders whose boxes overlap.</summary>
        private static void Contacts()
        {
            List<Collider2D> colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
            HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i].WorldBox(), colliders[j].WorldBox()))
                    {
                        touching.Add(Tuple.Create(colliders[i], colliders[j]));
                    }
                }
            }
            foreach (Tuple<Collider2D, Collider2D> pair in touching)
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                // Unlike Unity, this stub sends contact messages for any two enabled colliders on
                // different objects, with no Rigidbody2D required. Triggers get only
                // OnTriggerEnter2D here, where Unity also sends OnTriggerStay2D and
                // OnTriggerExit2D.
                if (!contacts.Contains(pair))
                {
                    Touch(pair, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger);
                }
                else if (!trigger)
                {
                    Touch(pair, "OnCollisionStay2D", false);
                }
            }
            foreach (Tuple<Collider2D, Collider2D> pair in contacts.Where(p => !touching.Contains(p)))
            {
                if (!pair.Item1.isTrigger && !pair.Item2.isTrigger && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2))
                {
                    Touch(pair, "OnCollisionExit2D", false);
                }
            }
            contacts = touching;
        }

        private static bool Overlap(Rect a, Rect b)
        {
            return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height;
        }

        private static void Touch(Tuple<Collider2D, Collider2D> pair, string message, bool trigger)
        {
            // The Collision2D built here carries only the other object, with no contact points or
            // velocity as Unity's has.
            SendToObject(pair.Item1.gameObject, message, trigger ? pair.Item2 : (object)new Collision2D { gameObject = pair.Item2.gameObject });
            SendToObject(pair.Item2.gameObject, message, trigger ? pair.Item1 : (object)new Collision2D { gameObject = pair.Item1.gameObject });
        }

        private static void SendToObject(GameObject gameObject, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.awoken && gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, argument);
                }
            }
        }

        /// <summary>Calls the message by name: the nearest declaration from the runtime type up, private ones too.</summary>
        private static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            Tuple<Type, string> key = Tuple.Create(behaviour.GetType(), message);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == arguments.Length);
                }
                messages[key] = method;
            }
            if (method != null)
            {
                try
                {
                    method.Invoke(behaviour, arguments);
                }
                catch (TargetInvocationException e)
                {
                    // An exception thrown by a message is rethrown here and ends the frame,
                    // whereas Unity logs it and goes on calling the other scripts.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        private static void ApplyDestroys()
        {
            foreach (Object o in toDestroy.ToList())
            {
                Component component = o as Component;
                if (component != null && !(component is Transform))
                {
                    component.gameObject.components.Remove(component);
                    component.destroyed = true;
                }
                else if (!o.destroyed)
                {
                    GameObject gameObject = o as GameObject ?? component.gameObject;
                    gameObject.transform.parent = null;
                    MarkDestroyed(gameObject);
                }
            }
            toDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
        }

        private static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in gameObject.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>
        /// Instantiate: copies the object with its children and components, references into the
        /// copied tree pointing at the copies, and returns the copy of what it was given.
        /// </summary>
        internal static Object Copy(Object original, Vector3? position = null, Quaternion? rotation = null)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CopyTree(source, copies);
            loading = wasLoading;
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component).ToList())
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every instance field is copied, private and non-serialized ones
                        // included, whereas Unity's Instantiate copies only serialized fields. The
                        // engine's own MonoBehaviour bookkeeping fields are the exception and
                        // start fresh on the copy.
                        if (type != typeof(MonoBehaviour) && (type != typeof(Transform) || field.FieldType.IsValueType))
                        {
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
                        }
                    }
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            AwakeAll(new[] { copy });
            return copies[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
                componentCopy.gameObject = copy;
                copy.components.Add(componentCopy);
                copies[component] = componentCopy;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copies).transform.parent = copy.transform;
            }
            return copy;
        }

        private static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object copy;
            if (value is Object && copies.TryGetValue((Object)value, out copy))
            {
                return copy;
            }
            return value;
        }
    }
}
