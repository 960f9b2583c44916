// Stand-in for the Unity engine's modules that the scripts call: time, input, screen, application,
// resources, physics, animation, audio, UI, scenes, navigation, social platforms and the ad service.
// Each keeps what is set on it, so that it can be read back; the ad network can't be reached here.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time => (float)Engine.clock;
    }

    public static class Input
    {
        /// <summary>The device's tilt, set by the host.</summary>
        public static Vector3 acceleration;
        public static readonly Gyroscope gyro = new Gyroscope();
    }

    public sealed class Gyroscope
    {
        public bool enabled;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static string persistentDataPath = ".";

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.assets.TryGetValue(path, out Object asset) ? asset : null;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>The ground is the plane y = 0.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            if (direction.y >= 0 || origin.y < 0)
            {
                return false;
            }
            hitInfo.point = origin + direction * (-origin.y / direction.y);
            return true;
        }
    }

    /// <summary>A sphere around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Animation : Component
    {
        public bool isPlaying;

        public bool Play() => isPlaying = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public static class Social
    {
        public static ISocialPlatform Active;

        public static ILocalUser localUser => Active?.localUser ?? new NobodySignedIn();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active == null)
            {
                callback(false);
                return;
            }
            Active.ReportScore(score, board, callback);
        }

        sealed class NobodySignedIn : ILocalUser
        {
            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame all but the DontDestroyOnLoad objects go and the host builds the scene.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Each frame it moves its object straight toward the destination at speed.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination.HasValue)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Stand-in for the ad service: no ad network is reachable, so no placement is ready unless the host marks it.</summary>
    public static class Advertisement
    {
        public static readonly HashSet<string> ready = new HashSet<string>();

        public static bool IsReady(string placementId) => ready.Contains(placementId);

        public static void Show(string placementId) => Console.WriteLine("ad " + placementId);
    }
}
