// Stand-in for the Unity engine's services and data-only components: time, input, screen, saved
// preferences, scenes, log, and the components that only record what they are told. Animator
// triggers and the sounds played are printed, as print and Debug.Log are.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1, deltaTime, unscaledDeltaTime, time, fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { Keypad1, Keypad2, Keypad3, Keypad4, Keypad5 }

    /// <summary>Holds what the host sets: held axes, the keys pressed this frame, the cursor.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        /// <summary>
        /// An axis the host never set reads 0 here, where Unity throws for an axis missing from its
        /// input settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// These stay at 1280 by 720 unless something assigns them, rather than following the real
        /// display as in Unity.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>A dictionary; Load and Save keep it in a file of key, kind and value lines.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string file;

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[p[0]] = p[1] == "int" ? (object)int.Parse(p[2]) : p[2];
        }

        /// <summary>
        /// Until Load has given a path, file is null and nothing is written, so values last only as
        /// long as the process.
        /// </summary>
        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static void Quit() { Engine.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public Vector3 lookAtPosition;
        public float lookAtWeight;

        public void SetTrigger(string name) { Debug.Log("[anim] " + gameObject.name + ": " + name); }

        public void SetBool(string name, bool value)
        {
            if (bools.TryGetValue(name, out bool old) && old == value) return;
            bools[name] = value;
            Debug.Log("[anim] " + gameObject.name + ": " + name + " = " + value);
        }

        public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
        public void SetLookAtPosition(Vector3 goalPosition) { lookAtPosition = goalPosition; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// volumeScale is ignored here; only the clip is printed, while Unity scales the sound by
        /// it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Debug.Log("[sound] " + gameObject.name + ": " + clip); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// AddForce below ignores this flag and still changes velocity, whereas Unity applies no
        /// force to a kinematic body.
        /// </summary>
        public bool isKinematic;
        /// <summary>A push of one physics step on a body of mass 1.</summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class PhysicMaterial : Object { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public PhysicMaterial material;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public struct ClothSphereColliderPair
    {
        public SphereCollider first, second;
        public ClothSphereColliderPair(SphereCollider a) { first = a; second = null; }
    }

    public class Cloth : Component
    {
        public ClothSphereColliderPair[] sphereColliders = new ClothSphereColliderPair[0];
    }

    public class TrailRenderer : Behaviour { }
    public class ParticleSystem : Component { }
    public class Texture : Object { }
    public class LightmapData { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneBuildIndex };
            Engine.loads.Add(op);
            return op;
        }
    }
}
