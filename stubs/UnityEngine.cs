// Stand-in for the Unity engine (namespace UnityEngine): the objects, lifecycle, messages, timers and
// coroutines that the game's scripts call. A host (the console player or the tests) builds the scene
// and drives the frames through Engine instead of the engine's own loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>Removes a component at the end of the frame.</summary>
        public static void Destroy(Object obj) {
            // Unlike Unity, which also destroys a GameObject passed here along with its components
            // and children, this stub only removes queued components at the end of Step, so a
            // queued GameObject stays in the scene.
            Engine.destroyQueue.Add(obj);
        }

        public static implicit operator bool(Object obj) {
            return obj is not null && !obj.destroyed;
        }
    }

    public class Component : Object {
        internal GameObject owner;
        internal bool awoken;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component {
        private bool _enabled = true;
        internal bool live;

        /// <summary>Calls OnEnable or OnDisable when the change happens on an awake, active object.</summary>
        public bool enabled {
            get { return _enabled; }
            set {
                _enabled = value;
                if (awoken && owner.activeInHierarchy) {
                    Engine.SetLive(this, value);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void Invoke(string methodName, float time) {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, rate = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() {
            foreach (Engine.Invocation invocation in Engine.invokes.Where(i => i.owner == this)) {
                invocation.cancelled = true;
            }
        }

        public void CancelInvoke(string methodName) {
            foreach (Engine.Invocation invocation in Engine.invokes.Where(i => i.owner == this && i.method == methodName)) {
                invocation.cancelled = true;
            }
        }

        public bool IsInvoking(string methodName) {
            return Engine.invokes.Any(i => i.owner == this && i.method == methodName && !i.cancelled);
        }

        /// <summary>Runs the routine up to its first yield now, the rest on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Resume(coroutine);
            if (!coroutine.done) {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public class GameObject : Object {
        private readonly Transform _transform;
        private bool _active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            _transform = new Transform();
            Attach(_transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy {
            get { return _active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            _active = value;
            if (!was && activeInHierarchy) {
                Engine.Activate(this);
            }
            else if (was && !activeInHierarchy) {
                Engine.Deactivate(this);
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className) {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            return AddComponent(type);
        }

        /// <summary>Adds the required components first; an active object wakes the new one at once.</summary>
        public Component AddComponent(Type type) {
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>()) {
                if (components.All(c => !require.type.IsInstanceOfType(c))) {
                    AddComponent(require.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (activeInHierarchy) {
                Engine.Wake(component);
            }
            return component;
        }

        private void Attach(Component component) {
            component.owner = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : class {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Components of this object and its descendants that are active in the hierarchy.</summary>
        public T[] GetComponentsInChildren<T>() where T : class {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found) where T : class {
            if (!go.activeInHierarchy) {
                return;
            }
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children) {
                Collect(child.gameObject, found);
            }
        }

        /// <summary>Calls the method on every component of the object, enabled or not.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
            bool received = false;
            // Unlike Unity, which sends no message to an inactive GameObject, this stub calls the
            // method on the components even when the object is inactive in the hierarchy.
            foreach (Component component in components.ToArray()) {
                received |= Engine.Call(component, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver) {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options) {
            SendMessage(methodName, null, options);
        }
    }

    public class Transform : Component {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Moves the transform under another parent; the host does this while building.</summary>
        public Transform parent {
            get { return _parent; }
            // Unlike Unity, reparenting here keeps the local position, rotation and scale rather
            // than the world pose, and calls no OnEnable or OnDisable when the new parent changes
            // whether the object is active in the hierarchy.
            set {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) {
            return children[index];
        }

        public Transform FindChild(string name) {
            return children.FirstOrDefault(c => c.name == name);
        }

        public Quaternion rotation {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
        }

        public void RotateAroundLocal(Vector3 axis, float angle) {
            localRotation = localRotation * Quaternion.AxisAngle(axis, angle);
        }
    }

    public class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int readyFrame;
        internal float readyTime;
        internal bool done;
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the engine: the scene's objects, the frame loop, timers and coroutines.
    /// </summary>
    public static class Engine {
        public const float frameTime = 1f / 30f;

        internal class Invocation {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float rate;
            public bool cancelled;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static int frame;

        /// <summary>Errors that scripts logged or threw since the last Reset.</summary>
        public static readonly List<string> errors = new List<string>();

        /// <summary>Drops every object, timer and coroutine, and resets time, input and the plug-in stand-ins.</summary>
        public static void Reset() {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            errors.Clear();
            frame = 0;
            Time.time = 0f;
            Time.deltaTime = frameTime;
            Input.Reset();
            Application.quitRequested = false;
            GPGManager.reset();
            GoogleIAB.reset();
        }

        /// <summary>Runs frames of 1/30 s for the given game time.</summary>
        public static void Run(float seconds) {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !Application.quitRequested; i--) {
                Step();
            }
        }

        /// <summary>One frame: Start, Update, due invokes, coroutines, then the destroy queue.</summary>
        public static void Step() {
            frame++;
            // Time advances by a fixed 1/30 s per frame, whereas Unity's deltaTime is the measured
            // length of the last frame.
            Time.deltaTime = frameTime;
            Time.time += frameTime;
            List<MonoBehaviour> scripts = LiveScripts();
            foreach (MonoBehaviour script in scripts.Where(s => !s.destroyed && s.live && !s.started)) {
                script.started = true;
                Call(script, "Start", null);
            }
            foreach (MonoBehaviour script in scripts.Where(s => !s.destroyed && s.live && s.started)) {
                Call(script, "Update", null);
            }
            foreach (Invocation invocation in invokes.ToArray()) {
                while (!invocation.cancelled && !invocation.owner.destroyed && invocation.due <= Time.time + 0.0001f) {
                    invocation.cancelled = invocation.rate < 0f;
                    invocation.due += invocation.rate > 0f ? invocation.rate : frameTime;
                    Call(invocation.owner, invocation.method, null);
                }
            }
            invokes.RemoveAll(i => i.cancelled || i.owner.destroyed);
            foreach (Coroutine coroutine in coroutines.ToArray()) {
                if (!coroutine.owner.gameObject.activeInHierarchy || coroutine.owner.destroyed) {
                    coroutine.done = true;
                }
                else if (frame >= coroutine.readyFrame && Time.time + 0.0001f >= coroutine.readyTime) {
                    Resume(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            // Unity calls OnDestroy after OnDisable on a destroyed MonoBehaviour; this stub calls
            // only OnDisable before dropping the component.
            foreach (Component component in destroyQueue.OfType<Component>().ToArray()) {
                if (component is Behaviour behaviour) {
                    SetLive(behaviour, false);
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            destroyQueue.Clear();
            Input.EndFrame();
        }

        private static List<MonoBehaviour> LiveScripts() {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Resume(Coroutine coroutine) {
            bool more;
            try {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e) {
                Report(e);
                more = false;
            }
            coroutine.done = !more;
            coroutine.readyFrame = frame + 1;
            // Only WaitForSeconds sets a wait time; any other yielded value, including the
            // Coroutine from a nested StartCoroutine, resumes on the next frame, whereas Unity
            // waits for a nested coroutine to finish.
            coroutine.readyTime = more && coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        internal static void Activate(GameObject go) {
            foreach (Component component in go.components.ToArray()) {
                if (!go.activeInHierarchy) {
                    return;
                }
                Wake(component);
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                if (child.gameObject.activeInHierarchy) {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Deactivate(GameObject go) {
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToArray()) {
                SetLive(behaviour, false);
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                if (child.gameObject.activeSelf) {
                    Deactivate(child.gameObject);
                }
            }
        }

        /// <summary>Awake once, then OnEnable while the component is enabled.</summary>
        internal static void Wake(Component component) {
            if (!component.awoken) {
                component.awoken = true;
                Call(component, "Awake", null);
            }
            if (component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy) {
                SetLive(behaviour, true);
            }
        }

        internal static void SetLive(Behaviour behaviour, bool live) {
            if (behaviour.live != live) {
                behaviour.live = live;
                Call(behaviour, live ? "OnEnable" : "OnDisable", null);
            }
        }

        /// <summary>Calls a message method (any visibility, no parameter or one); false when there is none.</summary>
        internal static bool Call(Component component, string name, object value) {
            MethodInfo method = Find(component.GetType(), name);
            if (method == null) {
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = null;
            if (parameters.Length == 1) {
                Type type = parameters[0].ParameterType;
                args = new[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
            }
            try {
                if (method.Invoke(component, args) is IEnumerator routine && component is MonoBehaviour script) {
                    script.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e) {
                Report(e.InnerException);
            }
            return true;
        }

        private static MethodInfo Find(Type type, string name) {
            if (!methods.TryGetValue((type, name), out MethodInfo method)) {
                for (Type t = type; method == null && t != null && t != typeof(Component); t = t.BaseType) {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        private static void Report(Exception e) {
            string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
        }
    }
}
