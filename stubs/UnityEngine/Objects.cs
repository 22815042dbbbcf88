// A stand-in for the Unity engine: the objects of a scene and the components the scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object obj) => SceneManager.destroyed.Add((GameObject)obj);

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        // Copies the object and each of its components, field by field; the copy is switched on.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name, where Unity appends "(Clone)".
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component part in original.components.Where(c => c is not Transform))
            {
                // This is a shallow copy, so references to other objects still point at the
                // originals, even the original's own components. Unity remaps references within
                // the copied object to the copy.
                Component clone = (Component)part.MemberwiseClone();
                if (clone is MonoBehaviour script) script.started = false;
                copy.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, gone;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(new Transform());
            SceneManager.objects.Add(this);
        }

        public Transform transform { get; }

        internal bool live => active && !gone;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        public void SetActive(bool value) => active = value;

        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => SceneManager.liveObjects.FirstOrDefault(o => o.tag == tag);

        internal Component Add(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            if (part is MonoBehaviour script) SceneManager.scripts.Add(script);
            return part;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    // An axis-aligned box of size centred on the position plus center; rotation is ignored.
    public class Collider : Component
    {
        internal const float Skin = 1e-4f;

        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;

        internal bool Overlaps(Collider other, int axis, float margin) =>
            min[axis] < other.max[axis] + margin && other.min[axis] < max[axis] + margin;
    }

    public class CharacterController : Collider
    {
        // Moves one axis at a time and stops at the face of any solid collider in the way.
        public void Move(Vector3 motion)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                float step = motion[axis];
                foreach (Collider solid in Physics.Colliders().Where(c => !c.isTrigger && c.gameObject != gameObject))
                {
                    if (!Enumerable.Range(0, 3).All(a => a == axis || Overlaps(solid, a, -Skin))) continue;
                    if (step > 0 && solid.min[axis] >= max[axis] - Skin) step = System.Math.Min(step, solid.min[axis] - max[axis]);
                    if (step < 0 && solid.max[axis] <= min[axis] + Skin) step = System.Math.Max(step, solid.max[axis] - min[axis]);
                }
                transform.position += new Vector3(axis == 0 ? step : 0, axis == 1 ? step : 0, axis == 2 ? step : 0);
            }
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    // A device: it keeps its state and makes no sound.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }
}
