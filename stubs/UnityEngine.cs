// A plain stand-in for the Unity engine and the Unity Ads service, which can't be had here. It holds only
// the members the game scripts call and the least the host (example/) needs: a scene of objects with
// components, the scene asked for, the keys held and the platform. No physics, drawing or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Takes the object out of the scene.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) GameObject.scene.Remove(g);
        }
    }

    public class GameObject : Object
    {
        // The objects of the current scene.
        public static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // A RectTransform takes the place of the plain Transform, as on a UI object.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform) components.RemoveAll(x => x is Transform);
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        // Calls the method, public or private, on each script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
            {
                var m = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m?.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }
    public class Sprite : Object { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform { }

    public class Camera : Component
    {
        public int pixelWidth;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioSource : Component
    {
        public int plays;
        public void Play() => plays++;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddRelativeForce(Vector3 force) => velocity = velocity + transform.rotation * force;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };

        // A turn of angle degrees about a unit axis.
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var s = MathF.Sin(angle * MathF.PI / 360);
            return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = MathF.Cos(angle * MathF.PI / 360) };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public enum KeyCode { Escape }

    // The keys the host holds this frame.
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform;
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    // A screen-space overlay canvas: the screen point is the world point, at the rectangle's depth.
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene last asked for; -1 before any.
        public static int loaded = -1;

        // Records the index and ends the current scene's objects; the host builds the new scene.
        public static void LoadScene(int sceneBuildIndex)
        {
            loaded = sceneBuildIndex;
            GameObject.scene.Clear();
        }
    }
}

namespace UnityEngine.Advertisements
{
    // There is no ad service here: it is never ready unless a test sets it.
    public static class Advertisement
    {
        public static string gameId;
        public static bool ready;
        public static int shows;
        public static void Initialize(string gameId) => Advertisement.gameId = gameId;
        public static bool IsReady() => ready;
        public static void Show() => shows++;
    }
}
