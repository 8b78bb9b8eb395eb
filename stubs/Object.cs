// Stand-in for Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour and
// its coroutines): plain objects in one scene, whose scripts get the engine's messages by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        public virtual string name { get; set; }

        // A destroyed object counts as null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a._destroyed;
            bool bNull = b is null || b._destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once and neither OnDisable nor OnDestroy is sent, unlike
            // Unity, which defers it to the end of the frame and sends both.
            obj._destroyed = true;
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                foreach (Component component in gameObject.components)
                {
                    component._destroyed = true;
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live().OfType<T>().FirstOrDefault();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.activeSelf = false;
            copy.tag = original.tag;
            // Each script is copied field by field, so a field that pointed at a component of the
            // original still points there, unlike Unity, which points it at the clone's own
            // component.
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone._awoken = clone._started = false;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.routines = new List<Routine>();
                }
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public Transform transform { get; }

        public bool activeSelf { get; internal set; }

        public bool active => activeSelf;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        // Activating an object wakes its scripts (Awake once, then OnEnable).
        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable and keeps the coroutines, which go on once the
            // object is active again, unlike Unity, which sends OnDisable and stops them.
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            if (value)
            {
                foreach (Component component in components.ToArray())
                {
                    Engine.Enable(component);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                Engine.Enable(component);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        internal bool _awoken, _started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // The parent is a reference only: a child does not follow it.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public Vector3 up => rotation * Vector3.up;

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
        }

        public void Translate(Vector3 translation)
        {
            position += TransformDirection(translation);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class MonoBehaviour : Component
    {
        internal List<Routine> routines = new List<Routine>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Runs the coroutine to its first yield at once; the engine resumes it in later frames.
        public void StartCoroutine(IEnumerator routine)
        {
            Routine started = new Routine { body = routine };
            routines.Add(started);
            Resume(started);
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        internal void Resume(Routine routine)
        {
            routine.frame = Engine.frameCount;
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
        }
    }

    internal class Routine
    {
        public IEnumerator body;
        public float resumeAt;
        public int frame;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
