// Stand-in for the Unity engine's scene runtime: objects, components, transforms, scripts with
// their coroutines, trigger and collision messages, and scene loading. Engine is the host's side:
// it runs frames (50 a second), registers scenes and assets, and clears the world between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        public string name;

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).keep = true;

        /// <summary>
        /// A Component passed here fails the cast to GameObject and throws, whereas Unity clones
        /// its whole object and returns the copy's component. The copy is also always made active
        /// here, whereas Unity keeps the original's active state.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = ((GameObject)(Object)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(true);
            return copy as T;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // Only Awake is sent here, whereas Unity also sends OnEnable and OnDisable when the
            // active state changes.
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && !o.destroyed && o.activeInHierarchy).ToArray();

        /// <summary>An inactive copy with copies of its components and children.</summary>
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : "")) { tag = tag, active = false };
            // Each component is a shallow MemberwiseClone, so copied fields that point at the
            // original or its children keep pointing there. Unity's Instantiate remaps such
            // references to the matching parts of the copy.
            foreach (Component component in components.Skip(1))
            {
                Component twin = component.Clone();
                twin.gameObject = copy;
                copy.components.Add(twin);
            }
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Copy(copy.transform).active = child.gameObject.active;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component Clone()
        {
            Component twin = (Component)MemberwiseClone();
            if (twin is MonoBehaviour script)
            {
                script.awoken = script.started = false;
            }
            return twin;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Scripts: Awake, Start, Update and the physics messages are called by name, as Unity does.</summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here, whereas Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator body = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null);
            Engine.Coroutine coroutine = new Engine.Coroutine { owner = this, name = methodName, body = body };
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
        }

        /// <summary>Stops every coroutine of that name on this script, the one running now too.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Coroutine coroutine in Engine.coroutines)
            {
                if (ReferenceEquals(coroutine.owner, this) && coroutine.name == methodName)
                {
                    coroutine.stopped = true;
                }
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // This stub has no scale: local and world positions differ only by the parent's
            // position and rotation, whereas Unity also applies the parent's scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void LookAt(Transform target)
        {
            if (target == null)
            {
                return;
            }
            Vector3 d = target.position - position;
            float yaw = MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Mathf.Deg2Rad;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }

    public static class Engine
    {
        internal sealed class Coroutine
        {
            internal MonoBehaviour owner;
            internal string name;
            internal IEnumerator body;
            internal double resumeAt;
            internal bool stopped;
        }

        public const float FrameSeconds = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(int, int)> contacts = new HashSet<(int, int)>();
        internal static string sceneToLoad;
        internal static double clock;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>An asset is kept for Resources.Load and is not in the scene.</summary>
        public static void RegisterAsset(string path, GameObject asset)
        {
            objects.Remove(asset);
            assets[path] = asset;
        }

        public static void Reset()
        {
            objects.ToList().ForEach(DestroyNow);
            coroutines.Clear();
            doomed.Clear();
            assets.Clear();
            contacts.Clear();
            sceneToLoad = null;
            clock = 0;
            Time.timeScale = 1;
            Input.acceleration = new Vector3(0, 0, 0);
            Social.Active = null;
            Advertisements.Advertisement.ready.Clear();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameSeconds * Time.timeScale;
            clock += Time.deltaTime;
            if (Time.deltaTime > 0)
            {
                StepPhysics();
            }
            List<MonoBehaviour> scripts = Live().OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Call(script, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.stopped && coroutine.owner.gameObject.activeInHierarchy && clock + 1e-5 >= coroutine.resumeAt)
                {
                    Resume(coroutine);
                }
            }
            if (sceneToLoad != null && scenes.TryGetValue(sceneToLoad, out Action build))
            {
                sceneToLoad = null;
                objects.Where(o => !o.keep && o.transform.parent == null).ToList().ForEach(DestroyNow);
                build();
            }
            // Only GameObjects are removed. A component passed to Destroy is dropped from the list
            // and stays on its object, unlike Unity, which removes that component.
            doomed.OfType<GameObject>().ToList().ForEach(DestroyNow);
            doomed.Clear();
            coroutines.RemoveAll(c => c.stopped || c.owner.destroyed);
        }

        static IEnumerable<Component> Live() =>
            objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).ToList();

        static void DestroyNow(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            objects.Remove(gameObject);
        }

        /// <summary>Awake for each script of an active object, and of its children, not yet awoken.</summary>
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            gameObject.transform.children.ToList().ForEach(c => Wake(c.gameObject));
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = methods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return method;
        }

        /// <summary>An exception thrown in a script is printed, as Unity logs it, and the frame goes on.</summary>
        static void Call(MonoBehaviour script, string name, params object[] args)
        {
            try
            {
                Method(script.GetType(), name)?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds holds it on the game clock.</summary>
        internal static void Resume(Coroutine coroutine)
        {
            try
            {
                if (coroutine.stopped || !coroutine.body.MoveNext())
                {
                    coroutine.stopped = true;
                    return;
                }
                coroutine.resumeAt = clock + ((coroutine.body.Current as WaitForSeconds)?.seconds ?? 0);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                coroutine.stopped = true;
            }
        }

        /// <summary>
        /// Overlapping sphere colliders not attached to one Rigidbody: a pair with a trigger gets
        /// OnTriggerEnter on its first step and OnTriggerStay on each, any other pair OnCollisionEnter once.
        /// </summary>
        static void StepPhysics()
        {
            // Unlike Unity, a pair gets messages with no Rigidbody on either side, and every
            // collider is a sphere. This stub sends no OnTriggerExit, OnCollisionStay or
            // OnCollisionExit.
            List<Collider> colliders = Live().OfType<Collider>().ToList();
            List<Rigidbody> bodies = colliders.Select(c => Attached(c.transform)).ToList();
            HashSet<(int, int)> touching = new HashSet<(int, int)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (bodies[i] != null && bodies[i] == bodies[j]
                        || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    {
                        continue;
                    }
                    (int, int) pair = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    touching.Add(pair);
                    bool first = !contacts.Contains(pair);
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first)
                        {
                            Send(a, b, "OnTriggerEnter", b);
                            Send(b, a, "OnTriggerEnter", a);
                        }
                        Send(a, b, "OnTriggerStay", b);
                        Send(b, a, "OnTriggerStay", a);
                    }
                    else if (first)
                    {
                        Send(a, b, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Send(b, a, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            contacts = touching;
        }

        /// <summary>The nearest Rigidbody up the hierarchy, the object's own included.</summary>
        static Rigidbody Attached(Transform transform) =>
            transform == null ? null : transform.GetComponent<Rigidbody>() ?? Attached(transform.parent);

        static void Send(Collider receiver, Collider other, string message, object argument)
        {
            if (receiver.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy)
            {
                receiver.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, message, argument));
            }
        }
    }
}
