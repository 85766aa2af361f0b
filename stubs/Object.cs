// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool gone;

        public static implicit operator bool(Object o) => o != null && !o.gone;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.active = original.active;
            // The Clone shown here copies components shallowly, so reference fields such as lists
            // stay shared with the original. Unity copies serialized fields into the clone.
            foreach (var c in original.components.Skip(1))
                copy.Attach(c.Clone());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(GameObject obj) => obj.destroying = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, inscene = true, destroying;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;
        // As in Unity, switching an object off stops its coroutines.
        public void SetActive(bool value)
        {
            active = value;
            if (!value) Engine.StopRoutines(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (inscene && c is MonoBehaviour m) Engine.scripts.Add(m);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        // Scripts of the game: the one attached, or null. Engine types: attached on first request.
        public T GetComponent<T>() where T : Component
        {
            var found = components.OfType<T>().FirstOrDefault();
            // Unlike Unity, where GetComponent returns null for an absent engine component.
            if (found != null || typeof(T).Assembly != typeof(GameObject).Assembly) return found;
            var c = (T)Activator.CreateInstance(typeof(T));
            Attach(c);
            return c;
        }

        /// <summary>
        /// Any tag string is accepted here, whereas Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) =>
            Engine.scene.FirstOrDefault(g => g.active && g.tag == tag);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    }

    public class Transform : Component
    {
        Vector3 euler;
        public Vector3 position;

        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => new Quaternion(euler);
            set => eulerAngles = value.eulerAngles;
        }

        static float Wrap(float a) => ((a % 360f) + 360f) % 360f;

        public void Rotate(float x, float y, float z) => eulerAngles = new Vector3(euler.x + x, euler.y + y, euler.z + z);

        // Faces the point: yaw about y, pitch about x (positive looks down), no roll.
        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, flat) * 180 / Math.PI);
            eulerAngles = new Vector3(pitch, yaw, 0);
        }

        public void LookAt(Transform target) => LookAt(target.position);
    }
}
