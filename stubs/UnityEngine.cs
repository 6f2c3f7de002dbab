// Stand-in for the Unity engine: one scene of objects and components, their lifecycle, coroutines on
// a fixed frame clock, and a console line for each visible change in place of the renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The engine loop that the host program drives: the scene, the frame clock and the coroutines.
    public static class Engine
    {
        public const int FrameMilliseconds = 20;

        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal static long Now;
        internal static bool Loading;

        private static readonly List<Routine> _routines = new List<Routine>();
        private static MonoBehaviour _runner;

        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public long ResumeAt;
        }

        // A hidden object of the scene that runs the engine's own coroutines.
        internal static MonoBehaviour Runner
        {
            get
            {
                if (_runner == null)
                    _runner = new GameObject("~Engine").AddComponent<MonoBehaviour>();
                return _runner;
            }
        }

        public static void Run(float seconds)
        {
            for (long end = Now + (long)Math.Round(seconds * 1000); Now < end;)
                Frame();
        }

        // Starts the components that have not started yet, then resumes the coroutines that are due.
        public static void Frame()
        {
            Now += FrameMilliseconds;
            foreach (Component component in Scene.Where(go => go.activeSelf).SelectMany(go => go.Components).ToArray())
            {
                if (component == null || component.Started)
                    continue;
                component.Started = true;
                if (Call(component, "Start", null) is IEnumerator routine)
                    StartCoroutine((MonoBehaviour)component, routine);
            }

            foreach (Routine routine in _routines.ToArray())
                if (_routines.Contains(routine) && Now >= routine.ResumeAt)
                    Step(routine);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { Owner = owner, Body = body };
            _routines.Add(routine);
            Step(routine);
        }

        internal static void StopCoroutines(Predicate<MonoBehaviour> owners) => _routines.RemoveAll(routine => owners(routine.Owner));

        private static void Step(Routine routine)
        {
            if (!routine.Body.MoveNext())
                _routines.Remove(routine);
            else
                routine.ResumeAt = Now + (routine.Body.Current is WaitForSeconds wait ? (long)Math.Round(wait.Seconds * 1000) : 1);
        }

        // Calls the named method, public or private, that takes the value (or nothing), with
        // optional parameters at their defaults.
        internal static object Call(Component component, string methodName, object value)
        {
            foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != methodName || method.ContainsGenericParameters)
                    continue;
                if (parameters.Length == 0)
                    return method.Invoke(component, null);
                if (parameters[0].ParameterType.IsInstanceOfType(value) && parameters.Skip(1).All(p => p.IsOptional))
                    return method.Invoke(component, parameters.Select((p, i) => i == 0 ? value : p.DefaultValue).ToArray());
            }
            return null;
        }

        // Awake once, then OnEnable, as when the component's object becomes active.
        internal static void Enable(Component component)
        {
            if (!component.Awoken)
            {
                component.Awoken = true;
                Call(component, "Awake", null);
            }
            Call(component, "OnEnable", null);
        }

        // The renderer's part: one line for each visible change.
        internal static void Log(string objectName, string what, object value)
        {
            if (Loading)
                return;
            string text = value is bool flag ? (flag ? "true" : "false") : value is Object obj ? obj.name : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            Console.WriteLine(objectName + ": " + what + " = " + text);
        }
    }

#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool Destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => IsAlive(a) || IsAlive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        private static bool IsAlive(Object obj) => !ReferenceEquals(obj, null) && !obj.Destroyed;

        // Destroys a GameObject: disables it and takes it out of the scene.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).Remove();
            // The object is removed at once, whereas Unity defers destruction to the end of the
            // frame. A Component argument fails the GameObject cast here, while Unity's Destroy
            // removes just that component.
            Engine.Log(obj.name, "destroyed", true);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        // The active objects of the scene, and their components, of type T.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Scene.Where(go => go.activeSelf).SelectMany(go => go.Components.Prepend<Object>(go)).OfType<T>().ToArray();
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.Scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        // Sends OnEnable, or OnDisable and stops the object's coroutines; while a scene loads it
        // only sets the state.
        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            Engine.Log(name, "active", value);
            if (Engine.Loading)
                return;
            if (value)
                Components.ToList().ForEach(Engine.Enable);
            else
                Disable();
        }

        private void Disable()
        {
            SendMessage("OnDisable");
            Engine.StopCoroutines(owner => owner.gameObject == this);
        }

        internal void Remove()
        {
            if (activeSelf)
                Disable();
            Destroyed = true;
            Components.ForEach(component => component.Destroyed = true);
            Engine.Scene.Remove(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            Components.Add(component);
            if (activeSelf && !Engine.Loading)
                Engine.Enable(component);
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => Components.OfType<T>().ToArray();

        // Finds an object of the scene by name, active or not.
        public static GameObject Find(string name) => Engine.Scene.Find(go => go.name == name);

        /// <summary>
        /// A method that no component has is skipped silently, whereas Unity's SendMessage by
        /// default logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in Components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool Awoken;
        internal bool Started;

        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Starts even on an inactive object, which Unity refuses with an error, and returns
        /// nothing, where Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(owner => owner == this);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) => Seconds = seconds;
    }

    public class AsyncOperation
    {
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        // Loads over frames up to 0.9, waits there for activation, then replaces the scene.
        internal IEnumerator Load(int sceneIndex)
        {
            while (progress < 0.9f || !allowSceneActivation)
            {
                yield return null;
                progress = Math.Min(0.9f, progress + 0.3f);
            }
            progress = 1;
            SceneManager.LoadScene(sceneIndex);
        }
    }

    public class Animator : Component
    {
        private static readonly List<string> _parameters = new List<string>();

        /// <summary>
        /// Returns the name's position in a shared list rather than a hash of the name as Unity
        /// does; the list turns an id back into a name for logging.
        /// </summary>
        public static int StringToHash(string name)
        {
            if (!_parameters.Contains(name))
                _parameters.Add(name);
            return _parameters.IndexOf(name);
        }

        /// <summary>
        /// Only prints the change; no parameter value is stored, unlike Unity's Animator.
        /// </summary>
        public void SetBool(int id, bool value) => Engine.Log(name, _parameters[id], value);
    }

    public class Animation : Component
    {
        public void Play() => Engine.Log(name, "Animation", "played");
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Log(name, "ParticleSystem", "played");
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Set-only, and the value is printed instead of kept; Unity's mute can also be read.
        /// </summary>
        public bool mute { set { Engine.Log(name, "mute", value); } }
    }

    public class Sprite : Object
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

        public static Color white => new Color(1, 1, 1, 1);
        /// <summary>
        /// Prints in the form (1, 1, 1, 0.5), not Unity's RGBA(...) form with three decimals.
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"({r}, {g}, {b}, {a})");
    }

    // Saved integers, kept for the run.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and lost when the process ends, whereas Unity keeps them between
        /// runs.
        /// </summary>
        private static readonly Dictionary<string, int> _values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            _values[key] = value;
            Engine.Log("PlayerPrefs", key, value);
        }

        public static void DeleteAll() => _values.Clear();
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url) => Engine.Log("Application", "OpenURL", url);

        public static void Quit()
        {
            Engine.Log("Application", "Quit", true);
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        /// <summary>
        /// These UI properties, like Text.text and Button.interactable, can only be set and just
        /// print the value; Unity's can be read back.
        /// </summary>
        public Sprite sprite { set { Engine.Log(name, "sprite", value); } }
        public Color color { set { Engine.Log(name, "color", value); } }
        public bool raycastTarget { set { Engine.Log(name, "raycastTarget", value); } }
    }

    public class Text : Component
    {
        public string text { set { Engine.Log(name, "text", value); } }
    }

    public class Button : Component
    {
        public bool interactable { set { Engine.Log(name, "interactable", value); } }
    }
}

namespace UnityEngine.SceneManagement
{
    // Loads the scenes that the host registered in BuildSettings, Unity's build settings.
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> BuildSettings = new Dictionary<int, Action>();

        // Destroys the old scene's objects, builds the new one, then sends Awake and OnEnable to
        // the components of its active objects.
        public static void LoadScene(int sceneIndex)
        {
            // Runs at once, while Unity completes a LoadScene in the next frame.
            Engine.Scene.ToList().ForEach(go => go.Remove());
            Engine.Loading = true;
            BuildSettings[sceneIndex]();
            Engine.Loading = false;
            foreach (GameObject go in Engine.Scene.ToArray())
                if (go.activeSelf)
                    go.Components.ToList().ForEach(Engine.Enable);
            Engine.Log("SceneManager", "loaded", sceneIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneIndex)
        {
            var operation = new AsyncOperation();
            Engine.Runner.StartCoroutine(operation.Load(sceneIndex));
            return operation;
        }
    }
}
