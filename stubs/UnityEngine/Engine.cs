// A stand-in for the Unity engine: clock, keys, physics queries, and the scene that runs the scripts frame by frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Space, Escape, A, D, S, W }

    public static class Input
    {
        internal static KeyCode[] held = { }, before = { };

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);

        // The Horizontal axis: D gives 1, A gives -1.
        public static float GetAxis(string axisName) => (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
    }

    public static class Application
    {
        /// <summary>
        /// Unity ignores Quit in the editor and closes the player in a build; here it only sets the
        /// flag that makes RunFrame return false.
        /// </summary>
        public static void Quit() => SceneManager.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Physics
    {
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Colliders().Any(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Distance(c, position) <= radius);

        internal static IEnumerable<Collider> Colliders() => SceneManager.liveObjects.SelectMany(o => o.components.OfType<Collider>());

        static float Distance(Collider box, Vector3 point)
        {
            float sum = 0;
            for (int axis = 0; axis < 3; axis++)
            {
                float outside = System.Math.Max(0, System.Math.Max(box.min[axis] - point[axis], point[axis] - box.max[axis]));
                sum += outside * outside;
            }
            return (float)System.Math.Sqrt(sum);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // (host) Holds the scene and runs it.
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>(), destroyed = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static int frame;
        internal static bool quit;

        // The objects in the scene that are switched on.
        public static IEnumerable<GameObject> liveObjects => objects.Where(o => o.live);

        // Empties the scene and sets the clock and the keys back.
        public static void NewScene()
        {
            objects.Clear();
            destroyed.Clear();
            scripts.Clear();
            routines.Clear();
            contacts.Clear();
            Time.time = Time.deltaTime = 0;
            frame = 0;
            quit = false;
            Input.held = Input.before = new KeyCode[0];
        }

        // Runs one frame of that length with those keys held; false once a script has called Application.Quit.
        public static bool RunFrame(float deltaTime, params KeyCode[] held)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;
            Input.before = Input.held;
            Input.held = held;

            List<MonoBehaviour> running = scripts.Where(s => s.gameObject.live).ToList();
            foreach (MonoBehaviour script in running.Where(s => !s.started))
            {
                script.started = true;
                // Only Start is called here. Unity calls Awake and OnEnable before it, and this
                // stub never does.
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in running.Where(s => s.gameObject.live)) Call(script, "Update");

            foreach (var r in routines.ToList())
            {
                if (r.owner.gameObject.gone) routines.Remove(r);
                else if (r.frame < frame && Time.time >= r.at)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            }

            foreach (MonoBehaviour script in running.Where(s => s.gameObject.live)) Call(script, "LateUpdate");

            // Contacts are found after LateUpdate, and any pair of colliders qualifies. In Unity,
            // physics steps before Update, and trigger and collision messages need a Rigidbody or
            // CharacterController on one side.
            Contacts();

            foreach (GameObject gone in destroyed)
            {
                gone.gone = true;
                objects.Remove(gone);
                scripts.RemoveAll(s => s.gameObject == gone);
            }
            destroyed.Clear();
            return !quit;
        }

        // Runs the routine up to its next yield and keeps it waiting.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), frame));
        }

        static void Contacts()
        {
            List<Collider> colliders = Physics.Colliders().ToList();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && !(a.isTrigger && b.isTrigger)
                        && Enumerable.Range(0, 3).All(axis => a.Overlaps(b, axis, Collider.Skin)))
                        touching.Add((a, b));
                }

            foreach (var (a, b) in touching.Except(contacts))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            // Only trigger exits are sent. Unity also sends OnCollisionExit when solids part, and
            // the Stay messages while colliders touch, which this stub never sends.
            foreach (var (a, b) in contacts.Except(touching))
            {
                if ((a.isTrigger || b.isTrigger) && a.gameObject.live && b.gameObject.live)
                {
                    Send(a.gameObject, "OnTriggerExit", b);
                    Send(b.gameObject, "OnTriggerExit", a);
                }
            }
            contacts = touching;
        }

        static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) Call(script, message, argument);
        }

        // Messages go by their exact name, private ones too.
        static void Call(MonoBehaviour script, string message, params object[] arguments) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, arguments);
    }
}
