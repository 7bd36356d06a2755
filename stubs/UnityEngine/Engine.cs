// Stand-in for the Unity engine, written for this project from what the scripts call: the player
// loop that Unity keeps inside the engine (objects, messages, coroutines, 2D physics, destroys and
// scene loads). Not the engine; the host drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: the host registers scenes here and plays frames.</summary>
    public static class Engine
    {
        /// <summary>
        /// Each Frame is one fixed step and one Update, both covering 0.02 s, whereas Unity runs
        /// fixed steps and rendered frames on separate clocks.
        /// </summary>
        public const float FrameTime = 0.02f;
        const double Epsilon = 1e-6;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public long frame;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject gameObject, double due)> destroys = new List<(GameObject, double)>();
        static readonly List<int> scenesToUnload = new List<int>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int? sceneToLoad;
        static int activeScene;
        static long frameCount;

        static double time => frameCount * (double)FrameTime;

        /// <summary>The live objects that play, prefabs left out, in the order they were made.</summary>
        public static List<GameObject> Objects => objects.Where(o => !o.isPrefab && !o.destroyed).ToList();

        public static void RegisterScene(int buildIndex, Action build) => builders[buildIndex] = build;

        /// <summary>Destroys every object and builds the scene now, as at the end of a frame.</summary>
        public static void LoadScene(int buildIndex)
        {
            sceneToLoad = buildIndex;
            ChangeScenes();
        }

        internal static void RequestLoad(int buildIndex) => sceneToLoad = buildIndex;

        internal static void RequestUnload(int buildIndex) => scenesToUnload.Add(buildIndex);

        public static void Frame()
        {
            frameCount++;
            RunStarts();
            SendToAll("FixedUpdate");
            Physics();
            RunStarts();
            SendToAll("Update");
            RunRoutines();
            foreach (var pending in destroys.Where(d => time >= d.due - Epsilon).ToList())
            {
                destroys.Remove(pending);
                DestroyNow(pending.gameObject);
            }
            ChangeScenes();
        }

        internal static void Register(GameObject gameObject)
        {
            gameObject.scene = activeScene;
            objects.Add(gameObject);
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !component.gameObject.isPrefab)
            {
                Send(behaviour, "Awake");
            }
        }

        internal static void Destroy(GameObject gameObject, float t) => destroys.Add((gameObject, time + t));

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        static void RunStarts()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(b => !b.startCalled && b.enabled).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting)
                {
                    behaviour.startCalled = true;
                    Send(behaviour, "Start");
                }
            }
        }

        static void SendToAll(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.startCalled && b.enabled).ToList())
            {
                Send(behaviour, message);
            }
        }

        /// <summary>Calls the message by name whatever its access level; an exception is printed and play goes on.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void Step(Routine routine)
        {
            routine.frame = frameCount;
            try
            {
                if (!routine.steps.MoveNext())
                {
                    routines.Remove(routine);
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                routines.Remove(routine);
                return;
            }
            // Only WaitForSeconds delays the routine. Any other yielded value, a nested
            // IEnumerator included, resumes next frame, unlike Unity, which waits for a nested
            // coroutine to finish.
            routine.resumeAt = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0f);
        }

        static void RunRoutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (routine.frame < frameCount && time >= routine.resumeAt - Epsilon)
                {
                    Step(routine);
                }
            }
        }

        static void Physics()
        {
            foreach (Rigidbody2D body in Objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                // Bodies only fall and move. Nothing stops them passing through each other, unlike
                // Unity's solver for colliders that are not triggers.
                body.velocity.y += -9.81f * body.gravityScale * FrameTime;
                body.position += body.velocity * FrameTime;
            }

            // Every collider acts as a trigger: boxes are swept along x, and each overlapping pair
            // on two objects is a contact.
            var boxes = Objects.SelectMany(o => o.components.OfType<BoxCollider2D>())
                .Where(c => c.enabled)
                .Select(c =>
                {
                    Vector3 centre = c.transform.position, scale = c.transform.localScale;
                    float halfX = Math.Abs(c.size.x * scale.x) / 2f, halfY = Math.Abs(c.size.y * scale.y) / 2f;
                    return (collider: c, minX: centre.x - halfX, maxX: centre.x + halfX, minY: centre.y - halfY, maxY: centre.y + halfY);
                })
                .OrderBy(b => b.minX).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count && boxes[j].minX < boxes[i].maxX; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    // A pair reports a contact even when neither object has a Rigidbody2D, unlike
                    // Unity, which sends trigger messages only when one side has a body. These
                    // boxes also ignore rotation, which Unity's do not.
                    if (a.collider.gameObject != b.collider.gameObject && a.minY < b.maxY && b.minY < a.maxY)
                    {
                        now.Add(a.collider.id < b.collider.id ? (a.collider, b.collider) : (b.collider, a.collider));
                    }
                }
            }
            var previous = contacts;
            contacts = now;
            foreach (var (a, b) in previous.Where(p => !now.Contains(p) && p.Item1 && p.Item2).OrderBy(p => (p.Item1.id, p.Item2.id)))
            {
                Contact(a, b, "OnTriggerExit2D");
            }
            foreach (var (a, b) in now.Where(p => !previous.Contains(p)).OrderBy(p => (p.Item1.id, p.Item2.id)))
            {
                Contact(a, b, "OnTriggerEnter2D");
            }
        }

        static void Contact(Collider2D a, Collider2D b, string message)
        {
            foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, b);
            }
            foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, a);
            }
        }

        static void DestroyNow(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            if (!gameObject.isPrefab)
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Send(behaviour, "OnDestroy");
                }
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
        }

        static void ChangeScenes()
        {
            foreach (int scene in scenesToUnload.ToList())
            {
                objects.Where(o => o.scene == scene).ToList().ForEach(DestroyNow);
            }
            scenesToUnload.Clear();
            if (sceneToLoad is int buildIndex)
            {
                sceneToLoad = null;
                // Every object is destroyed, prefabs included, with no exception for objects Unity
                // would keep through DontDestroyOnLoad.
                objects.ToList().ForEach(DestroyNow);
                destroys.Clear();
                activeScene = buildIndex;
                if (builders.TryGetValue(buildIndex, out Action build))
                {
                    build();
                }
                else
                {
                    Console.Error.WriteLine("Scene " + buildIndex + " is not in the build.");
                }
            }
        }

        /// <summary>Instantiate: a live copy whose components are new instances with their serialised fields copied.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            var map = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
            foreach (Component component in original.components)
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (Component component in original.components)
            {
                for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        // Only primitives, enums, strings, Unity objects, UnityEngine structs and
                        // arrays or lists of these are copied. A field holding a [Serializable]
                        // class keeps what the new instance starts with, whereas Unity copies it.
                        if (!field.IsInitOnly && IsSerialisable(field.FieldType)
                            && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
                        {
                            field.SetValue(map[component], CopyValue(field.GetValue(component), map));
                        }
                    }
                }
            }
            foreach (Component component in copy.components)
            {
                Awake(component);
            }
            return copy;
        }

        static bool IsSerialisable(Type type) =>
            type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
            || (type.IsValueType && type.Namespace == typeof(Vector3).Namespace)
            || (type.IsArray && type.GetArrayRank() == 1 && IsSerialisable(type.GetElementType()))
            || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && IsSerialisable(type.GetGenericArguments()[0]));

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object reference:
                    return map.TryGetValue(reference, out Object mapped) ? mapped : reference;
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) listCopy.Add(CopyValue(item, map));
                    return listCopy;
                default:
                    return value;
            }
        }
    }
}
