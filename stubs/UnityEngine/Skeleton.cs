// SKELETON (to be replaced): UnityEngine
// Stand-in skeleton for the subset of UnityEngine (4.x/5-era API) used by the probed scripts.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        public static implicit operator bool(Object exists) { throw new System.NotImplementedException(); }
        public static bool operator ==(Object x, Object y) { throw new System.NotImplementedException(); }
        public static bool operator !=(Object x, Object y) { throw new System.NotImplementedException(); }
        public static void Destroy(Object obj) { throw new System.NotImplementedException(); }
        public static void DontDestroyOnLoad(Object target) { throw new System.NotImplementedException(); }
        public static Object Instantiate(Object original) { throw new System.NotImplementedException(); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { throw new System.NotImplementedException(); }
        public static Object[] FindObjectsOfType(Type type) { throw new System.NotImplementedException(); }
    }

    public class Component : Object
    {
        public Transform transform;
        public GameObject gameObject;
        public string tag { get; }
        public AudioSource audio;
        public Renderer renderer;
        public Rigidbody rigidbody;
        public Camera camera;
        public GUIText guiText;
        public ConstantForce constantForce;
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public Component GetComponent(Type type) { throw new System.NotImplementedException(); }
        public Component GetComponent(string type) { throw new System.NotImplementedException(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { throw new System.NotImplementedException(); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { throw new System.NotImplementedException(); }
        public void CancelInvoke() { throw new System.NotImplementedException(); }
        public void CancelInvoke(string methodName) { throw new System.NotImplementedException(); }
        public Coroutine StartCoroutine(IEnumerator routine) { throw new System.NotImplementedException(); }
        public static void print(object message) { throw new System.NotImplementedException(); }
    }

    public sealed class GameObject : Object
    {
        public static GameObject Find(string name) { throw new System.NotImplementedException(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { throw new System.NotImplementedException(); }
        public static GameObject FindGameObjectWithTag(string tag) { throw new System.NotImplementedException(); }
        public static GameObject FindWithTag(string tag) { throw new System.NotImplementedException(); }
        public Transform transform;
        public GameObject gameObject;
        public int layer { get; }
        public bool activeSelf;
        public void SetActive(bool value) { throw new System.NotImplementedException(); }
        public AudioSource audio;
        public Renderer renderer;
        public Rigidbody rigidbody;
        public Animation animation;
        public GUITexture guiTexture;
        public GUIText guiText;
        public T GetComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public Component GetComponent(Type type) { throw new System.NotImplementedException(); }
        public Component GetComponent(string type) { throw new System.NotImplementedException(); }
        public T AddComponent<T>() where T : Component { throw new System.NotImplementedException(); }
        public Component AddComponent(string className) { throw new System.NotImplementedException(); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; }
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 up { get; }
        public Vector3 forward { get; set; }
        public Transform parent { get; set; }
        public int childCount;
        public Transform FindChild(string name) { throw new System.NotImplementedException(); }
        public Transform GetChild(int index) { throw new System.NotImplementedException(); }
        public Vector3 TransformPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { throw new System.NotImplementedException(); }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { throw new System.NotImplementedException(); }
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
    }

    public sealed class RectTransform { }

    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero;
        public static float Distance(Vector2 a, Vector2 b) { throw new System.NotImplementedException(); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { throw new System.NotImplementedException(); }
        public static Vector2 operator *(Vector2 a, float d) { throw new System.NotImplementedException(); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude;
        public static Vector3 zero;
        public static float Distance(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { throw new System.NotImplementedException(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
        public static Vector3 operator -(Vector3 a) { throw new System.NotImplementedException(); }
        public static Vector3 operator *(Vector3 a, float d) { throw new System.NotImplementedException(); }
    }

    public struct Quaternion
    {
        public float y;
        public float z;
        public static Quaternion identity;
        public static Quaternion Euler(float x, float y, float z) { throw new System.NotImplementedException(); }
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { throw new System.NotImplementedException(); }
        public static Quaternion operator *(Quaternion lhs, Quaternion rhs) { throw new System.NotImplementedException(); }
    }

    public struct Color
    {
        public Color(float r, float g, float b) { throw new System.NotImplementedException(); }
        public Color(float r, float g, float b, float a) { throw new System.NotImplementedException(); }
        public static Color red;
        public static Color green;
        public static Color blue;
        public static Color black;
        public static Color gray;
        public static Color cyan;
        public static Color magenta;
        public static Color white;
        public static Color yellow;
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { throw new System.NotImplementedException(); }
    }

    public struct Mathf
    {
        public static float Sqrt(float f) { throw new System.NotImplementedException(); }
        public static float Pow(float f, float p) { throw new System.NotImplementedException(); }
        public static float Abs(float f) { throw new System.NotImplementedException(); }
        public static float Round(float f) { throw new System.NotImplementedException(); }
        public static int RoundToInt(float f) { throw new System.NotImplementedException(); }
    }

    public sealed class Random
    {
        public static float Range(float min, float max) { throw new System.NotImplementedException(); }
        public static int Range(int min, int max) { throw new System.NotImplementedException(); }
    }

    public sealed class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale { get; set; }
        public static float fixedDeltaTime { get; set; }
        public static float maximumDeltaTime { get; set; }
        public static float timeSinceLevelLoad;
        public static float realtimeSinceStartup;
    }

    public sealed class Screen
    {
        public static int width;
        public static int height;
        public static float dpi;
    }

    public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable = 0 }

    public sealed class Application
    {
        public static void LoadLevel(string name) { throw new System.NotImplementedException(); }
        public static void LoadLevel(int index) { throw new System.NotImplementedException(); }
        public static AsyncOperation LoadLevelAsync(string levelName) { throw new System.NotImplementedException(); }
        public static string loadedLevelName;
        public static int loadedLevel;
        public static RuntimePlatform platform;
        public static NetworkReachability internetReachability;
        public static void OpenURL(string url) { throw new System.NotImplementedException(); }
        public static void Quit() { throw new System.NotImplementedException(); }
    }

    public class AsyncOperation { }
    public sealed class Coroutine { }
    public sealed class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { throw new System.NotImplementedException(); }
    }

    public sealed class Resources
    {
        public static Object Load(string path) { throw new System.NotImplementedException(); }
    }

    public sealed class PlayerPrefs
    {
        public static int GetInt(string key) { throw new System.NotImplementedException(); }
        public static int GetInt(string key, int defaultValue) { throw new System.NotImplementedException(); }
        public static void SetInt(string key, int value) { throw new System.NotImplementedException(); }
        public static float GetFloat(string key, float defaultValue) { throw new System.NotImplementedException(); }
        public static void SetFloat(string key, float value) { throw new System.NotImplementedException(); }
        public static void SetString(string key, string value) { throw new System.NotImplementedException(); }
    }

    public sealed class Debug
    {
        public static void Log(object message) { throw new System.NotImplementedException(); }
    }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
    }

    public sealed class Input
    {
        public static bool GetMouseButtonDown(int button) { throw new System.NotImplementedException(); }
        public static bool GetMouseButtonUp(int button) { throw new System.NotImplementedException(); }
        public static bool GetMouseButton(int button) { throw new System.NotImplementedException(); }
        public static int touchCount;
        public static Touch GetTouch(int index) { throw new System.NotImplementedException(); }
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { throw new System.NotImplementedException(); }
        public static bool GetKeyDown(string name) { throw new System.NotImplementedException(); }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main;
        public float orthographicSize { get; set; }
        public Color backgroundColor { get; set; }
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; }
        public float pitch { get; set; }
        public float pan { get; set; }
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying;
        public int priority { get; set; }
        public bool playOnAwake { get; set; }
        public void Play() { throw new System.NotImplementedException(); }
        public void PlayOneShot(AudioClip clip) { throw new System.NotImplementedException(); }
    }

    public class Renderer : Component
    {
        public Material material { get; }
        public bool enabled { get; set; }
        public bool isVisible;
    }

    public class Material
    {
        public Color color { get; set; }
    }

    public sealed class Shader { }
    public class Texture { }
    public sealed class Texture2D : Texture { }

    public enum RigidbodyConstraints
    {
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool IsSleeping() { throw new System.NotImplementedException(); }
        public void Sleep() { throw new System.NotImplementedException(); }
        public void AddRelativeTorque(Vector3 torque) { throw new System.NotImplementedException(); }
    }

    public sealed class ConstantForce
    {
        public Vector3 relativeForce { get; set; }
    }

    public class Collider : Component { }
    public sealed class BoxCollider : Collider
    {
        public bool isTrigger { get; set; }
    }
    public sealed class HingeJoint : Component { }

    public class Collision
    {
        public Vector3 impactForceSum;
    }

    public sealed class WheelCollider : Collider
    {
        public Vector3 center { get; }
        public float suspensionDistance { get; }
        public float radius { get; }
        public float steerAngle { get; }
        public float rpm;
        public bool GetGroundHit(out WheelHit hit) { hit = default; return false; }
    }

    public struct WheelHit
    {
        public Vector3 point { get; }
        public float sidewaysSlip { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; }
    }

    public class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default; return false; }
    }

    public enum Space { World = 0 }

    public sealed class GUIText : Behaviour
    {
        public string text { get; set; }
        public TextAnchor anchor { get; set; }
        public Vector2 pixelOffset { get; set; }
        public int fontSize { get; set; }
    }
    public sealed class GUITexture
    {
        public Rect pixelInset { get; set; }
    }
    public enum TextAnchor { UpperRight = 2 }

    public sealed class Animation
    {
        public bool Play(string animation) { throw new System.NotImplementedException(); }
    }

    public sealed class WWW
    {
        public WWW(string url) { throw new System.NotImplementedException(); }
        public WWW(string url, WWWForm form) { throw new System.NotImplementedException(); }
        public string error;
        public string text;
    }

    public sealed class WWWForm
    {
        public void AddField(string fieldName, string value) { throw new System.NotImplementedException(); }
    }

    public enum FullScreenMovieControlMode { CancelOnInput = 2 }
    public enum FullScreenMovieScalingMode { Fill = 3 }

    public sealed class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { throw new System.NotImplementedException(); }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { throw new System.NotImplementedException(); }
    }

    public sealed class QualitySettings
    {
        public static string[] names;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { throw new System.NotImplementedException(); }
    }

    public static class Social
    {
        public static void ShowLeaderboardUI() { throw new System.NotImplementedException(); }
        public static void ShowAchievementsUI() { throw new System.NotImplementedException(); }
    }

    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) { throw new System.NotImplementedException(); }
        public void Dispose() { throw new System.NotImplementedException(); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw new System.NotImplementedException(); }
        public void CallStatic(string methodName, params object[] args) { throw new System.NotImplementedException(); }
        public FieldType GetStatic<FieldType>(string fieldName) { throw new System.NotImplementedException(); }
    }

    public sealed class Canvas : Behaviour { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { throw new System.NotImplementedException(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : UnityEngine.Behaviour
    {
        public string text { get; set; }
    }
}

// Namespace anchor: `using UnityEngine.EventSystems;` needs the namespace to exist; in a separately
// compiled stand-in assembly a namespace exists only if it contains a type. No EventSystems type is used.
namespace UnityEngine.EventSystems
{
    public class EventSystem { }
}
