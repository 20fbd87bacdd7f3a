// Stand-in for the Unity engine: the frame loop, time, input, the camera, resources and scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }

        // The stand-in's host side: one frame, as the engine runs it.
        public static void RunFrame()
        {
            Time.time += Time.timeScale / 60f;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours) Live(behaviour);
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour behaviour in behaviours) if (Live(behaviour)) behaviour.Send("FixedUpdate");
                Physics2D.Step(Time.timeScale / 60f);
            }
            foreach (MonoBehaviour behaviour in behaviours) if (Live(behaviour)) behaviour.Send("Update");
            Object.DestroyDue();
            Input.down.Clear();
            Input.leftButtonDown = false;
        }

        // Whether the behaviour's object is in the scene and active; its Start runs first if it has not yet.
        static bool Live(MonoBehaviour behaviour)
        {
            if (!behaviour.gameObject.inScene || !behaviour.gameObject.activeInHierarchy) return false;
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            return true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; internal set; }
    }

    public enum KeyCode { A, D, I, O, P, R, S, W, Escape }

    public static class Input
    {
        // The stand-in's host side: keys held, keys gone down this frame, the left button gone down this frame, and the mouse point.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool leftButtonDown;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && leftButtonDown;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Array.Find(FindObjectsOfType<Camera>(), camera => camera.gameObject.tag == "MainCamera");

        // The screen point is read as world units from the camera's centre.
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            return new Vector3(transform.position.x + point.x, transform.position.y + point.y, point.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        // The stand-in's host side: the prefab that Load gives for each path.
        public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return prefabs.GetValueOrDefault(path);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        // The stand-in's host side: the builder that makes each scene, by name.
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Clears the scene and builds it anew; static fields keep their values, as in the engine.
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.ForEach(o => o.inScene = false);
            GameObject.scene.Clear();
            Object.doomed.Clear();
            Physics2D.ignored.Clear();
            Physics2D.touching.Clear();
            active = new Scene { name = sceneName };
            builders[sceneName]();
        }
    }
}
