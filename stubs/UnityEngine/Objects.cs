// Stand-in for the Unity engine: objects, components and the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only a null reference counts as false in this stub; Unity also treats a destroyed object
        /// as false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
        /// <summary>
        /// This stub searches only enabled Behaviours on active objects, so a Transform or other
        /// plain Component gives null, unlike Unity.
        /// </summary>
        public static T FindObjectOfType<T>() => Engine.Live().OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) Engine.Wake(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            // Deactivating sends no message here, unlike Unity, which calls OnDisable on the
            // object's behaviours.
            if (value) components.ToList().ForEach(Engine.Wake);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        List<Transform> children = new();
        public Vector3 eulerAngles => rotation.eulerAngles;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// The child is not removed from an earlier parent's list here, unlike Unity's SetParent,
        /// which moves it.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            rotation = Quaternion.Euler(System.MathF.Atan2(-d.y, new Vector3(d.x, 0, d.z).magnitude) * Mathf.Rad2Deg, System.MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new();
        static List<(IEnumerator routine, int frame, float due)> routines = new();

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            Time.time = Time.frameCount = 0;
        }

        internal static List<Behaviour> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.enabled).ToList();

        internal static void Wake(Component component)
        {
            if (component is not Behaviour b) return;
            if (!b.awoken) Send(b, "Awake");
            b.awoken = true;
            if (b.enabled) Send(b, "OnEnable");
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, Time.frameCount, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            foreach (var b in Live())
            {
                if (!b.started) Send(b, "Start");
                b.started = true;
                Send(b, "Update");
            }
            foreach (var due in routines.Where(r => r.frame < Time.frameCount && r.due <= Time.time).ToList())
            {
                routines.Remove(due);
                Run(due.routine);
            }
            foreach (var b in Live()) Send(b, "LateUpdate");
        }

        static void Send(Behaviour b, string message) => b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}
