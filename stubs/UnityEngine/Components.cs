// Stand-in for the Unity engine: camera, bodies, contacts, texts, log, saved values and the application.
// Sound and particles do nothing: there is no sound device and no renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // An orthographic 2D camera looking along +z, on a fixed screen.
    public class Camera : Behaviour
    {
        const float width = 800, height = 480, orthographicSize = 5;

        /// <summary>
        /// Returns the first camera on any active object; Unity's Camera.main also requires the
        /// MainCamera tag and an enabled camera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();

        static Vector3 view => new Vector3(2 * orthographicSize * width / height, 2 * orthographicSize, 1);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / width, position.y / height, position.z));
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / view.x + 0.5f, d.y / view.y + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - 0.5f) * view.x, (position.y - 0.5f) * view.y, position.z);
        }
    }

    public enum ForceMode2D { Impulse }

    // Gravity and velocity only: contacts come from the host.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        /// <summary>
        /// The mode is ignored and there is no mass, so this acts as an impulse on a body of
        /// Unity's default mass 1.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force;
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;

        public Collision2D(GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider2D>();
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class ParticleSystem : Component
    {
        public void Simulate(float t)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    // Kept in memory and, where the host names a file, loaded from it at first use and written on each change.
    public static class PlayerPrefs
    {
        public static string file;
        static Dictionary<string, int> values;

        static Dictionary<string, int> all()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int i = line.LastIndexOf('=');
                        values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
                    }
                }
            }
            return values;
        }

        static void save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            }
        }

        public static bool HasKey(string key)
        {
            return all().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return all().GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            all()[key] = value;
            save();
        }

        public static void DeleteAll()
        {
            all().Clear();
            save();
        }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting; unlike a Unity player, which shuts down, the process keeps running
        /// until the host's loop sees the flag.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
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

namespace UnityEngine.Advertisements
{
    // There is no ad service: no ad is ever ready.
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return false;
        }

        public static void Show()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // Scenes are not files: the host registers a builder for each scene name.
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        static string pending;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            if (builders.ContainsKey(sceneName))
            {
                pending = sceneName;
            }
            else
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded: it is not in the build.");
            }
        }

        internal static void Apply()
        {
            if (pending == null)
            {
                return;
            }
            foreach (GameObject o in GameObject.scene.Where(o => !o.kept).ToList())
            {
                Object.Destroy(o);
            }
            active.name = pending;
            pending = null;
            builders[active.name]();
        }
    }
}
