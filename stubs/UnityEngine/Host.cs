// A stand-in for the Unity engine, which can't be had here. This class is not Unity's API: it holds the hooks through
// which the host program that plays Unity's part lays out scenes, runs frames, sets the input and makes objects touch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Host
    {
        // 构建列表中的场景名，和按名字摆放场景的方法
        public static string[] buildScenes = new string[0];
        public static Action<string> layOut;
        public static float horizontal;
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static Scene scene;
        static bool loading;

        public static void Load(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= buildScenes.Length) throw new ArgumentException("the scene is not in the build list");
            string name = buildScenes[buildIndex];
            // Unity finishes a scene load later in the frame and keeps objects marked
            // DontDestroyOnLoad; here every object is destroyed and the new scene is built at
            // once.
            foreach (GameObject o in objects.ToArray()) Destroy(o);
            scene = new Scene { name = name, buildIndex = buildIndex };
            loading = true;
            layOut(name);
            loading = false;
            foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null) WakeUp(o);
            StartAll();
        }

        // 按名字或 "父/子" 路径找物体
        public static GameObject Find(string path, bool includeInactive)
        {
            string[] names = path.Split('/');
            return objects.FirstOrDefault(o => (includeInactive || o.activeInHierarchy) && Matches(o.transform, names, names.Length - 1));
        }

        static bool Matches(Transform transform, string[] names, int i) =>
            transform != null && transform.name == names[i] && (i == 0 || Matches(transform.parent, names, i - 1));

        // 一帧：物理，然后 Start 和 Update
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            // Gravity is applied once per frame with no collisions, unlike Unity's fixed-step
            // physics, so bodies fall through colliders.
            foreach (Rigidbody body in Live<Rigidbody>()) body.Fall(Time.deltaTime);
            StartAll();
            foreach (MonoBehaviour script in Live<MonoBehaviour>()) if (Runs(script)) Send(script, "Update");
        }

        // 还没开始的脚本先运行 Start（Unity 在下一帧的 Update 之前做）
        public static void StartAll()
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (!Runs(script) || script.started) continue;
                script.started = true;
                Send(script, "Start");
            }
        }

        public static bool Touch(GameObject a, GameObject b)
        {
            Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
            if (colliderA == null || colliderB == null) return false;
            // Unlike Unity, no trigger flag or rigidbody is needed: any two colliders send
            // OnTriggerEnter to both sides.
            foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>()) Send(script, "OnTriggerEnter", colliderB);
            foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>()) Send(script, "OnTriggerEnter", colliderA);
            return true;
        }

        internal static void WakeUp(GameObject o)
        {
            if (loading) return;
            foreach (Component component in o.components.ToArray())
            {
                if (!o.activeInHierarchy) return;
                if (component.awoken) continue;
                component.awoken = true;
                Send(component, "Awake");
            }
            foreach (Transform child in o.transform.children.ToArray()) WakeUp(child.gameObject);
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            loading = true;
            GameObject copy = Copy(original, null);
            loading = false;
            copy.transform.position = position;
            WakeUp(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : "")) { tag = original.tag, active = original.active };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component component in original.components) if (!(component is Transform)) copy.Attach(component.Copy());
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Destroy(GameObject o)
        {
            if (o.destroyed) return;
            foreach (Transform child in o.transform.children.ToArray()) Destroy(child.gameObject);
            o.destroyed = true;
            o.components.ForEach(component => component.destroyed = true);
            o.transform.SetParent(null);
            objects.Remove(o);
        }

        static List<T> Live<T>() where T : Component => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static bool Runs(MonoBehaviour script) => !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;

        static void Send(Component component, string method, params object[] args) =>
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
    }
}
