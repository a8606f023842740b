// A stand-in for the Unity engine, which can't be had here: the objects of a scene and their components.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Only a GameObject can be destroyed here, and it is destroyed at once; Unity also
        /// destroys components, and it waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);

        /// <summary>
        /// The rotation argument is ignored, unlike Unity.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Instantiate(original, position);

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Host.WakeUp(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            Host.WakeUp(this);
            return component;
        }

        public static GameObject Find(string name) => Host.Find(name, false);
        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal bool awoken, started;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // Parent rotation and scale are ignored, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Rotate(Vector3 angles)
        {
            Vector3 sum = eulerAngles + angles;
            // Euler angles are just added, not composed as local-space rotations the way Unity
            // does.
            eulerAngles = new Vector3((sum.x % 360 + 360) % 360, (sum.y % 360 + 360) % 360, (sum.z % 360 + 360) % 360);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        /// <summary>
        /// Only direct children match; Unity's Find also takes a path such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(child => child.name == name);

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform { }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public float mass = 1;
        Vector3 velocity;

        internal void Fall(float deltaTime)
        {
            if (!useGravity) return;
            velocity += new Vector3(0, -9.81f, 0) * deltaTime;
            transform.position += velocity * deltaTime;
        }
    }

    public class Collider : Component { }

    public class TrailRenderer : Component
    {
        public float widthMultiplier = 1;
        public float time = 5;
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.Error.WriteLine("[sound] " + name);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.Error.WriteLine("[sound] " + clip.name);
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour { }
}
