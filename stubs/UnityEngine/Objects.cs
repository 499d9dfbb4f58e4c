// Plain stand-in for the Unity engine, written from what the game's scripts call: objects,
// components, messages, coroutines and scenes, and the frame loop that the host example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        static bool IsNull(Object o) => (object)o == null || o.mDestroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : (object)a == b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.sObjects.Where(g => g.activeSelf).SelectMany(g => g.mComponents).OfType<T>().ToArray();

        /// <summary>An active copy of the original with copies of its components and their fields.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            foreach (var component in original.mComponents)
            {
                var clone = (Component)Activator.CreateInstance(component.GetType());
                for (var type = component.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(clone, field.GetValue(component));
                    }
                }
                copy.Attach(clone);
            }
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            foreach (var component in copy.mComponents.ToArray())
            {
                Engine.Awake(component);
            }
            return copy;
        }

        /// <summary>Destroys a GameObject or a component at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.sToDestroy.Add(obj);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool mAwoken;
        internal bool mStarted;

        public bool enabled { get; set; } = true;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();

        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.sObjects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            Engine.Awake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            mComponents.Add(component);
        }

        public static GameObject Find(string name) => Engine.sObjects.FirstOrDefault(g => g.activeSelf && g.name == name);

        /// <summary>Calls the method of that name on every script of this object, with the value if it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in mComponents.ToArray())
            {
                Engine.Send(component, methodName, value);
            }
        }
    }

    /// <summary>Position and rotation; a child's position follows its parent's (no parent rotation or scale).</summary>
    public class Transform
    {
        Transform mParent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => mParent == null ? localPosition : mParent.position + localPosition;
            set => localPosition = mParent == null ? value : value - mParent.position;
        }

        public Transform parent
        {
            get => mParent;
            set { Vector3 kept = position; mParent = value; position = kept; }
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class WaitForSeconds
    {
        internal readonly float mSeconds;
        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    /// <summary>
    /// The host's side of the stand-in: Unity's player loop. The host builds a scene when asked,
    /// runs frames with the keys it holds and ends the frame after an event of its own.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour mOwner;
            public IEnumerator mSteps;
            public float mResumeTime;
        }

        internal static readonly List<GameObject> sObjects = new List<GameObject>();
        internal static readonly List<Object> sToDestroy = new List<Object>();
        internal static int sSceneToLoad = -1;
        static readonly List<Routine> sRoutines = new List<Routine>();
        static bool sBuilding;
        static double sClock;
        static double sFixedClock;

        /// <summary>Frames a second; as in Unity, a frame runs as many physics steps as are due by its time, none, one or more.</summary>
        public static int sFramesPerSecond = 50;

        /// <summary>Builds the scene of that build index, as Unity loads it from its scene file.</summary>
        public static Action<int> BuildScene;

        /// <summary>One frame: Start where due, every FixedUpdate of each step due, every Update, the coroutines, then EndFrame.</summary>
        public static void RunFrame(params string[] held)
        {
            Input.Hold(held);
            Time.time = (float)sClock;
            List<MonoBehaviour> live = Behaviours();
            StartDue(live);
            Time.deltaTime = Time.fixedDeltaTime;
            for (; sFixedClock <= sClock; sFixedClock += Time.fixedDeltaTime)
            {
                Time.time = Time.fixedTime = (float)sFixedClock;
                live.Where(b => b.enabled).ToList().ForEach(b => Send(b, "FixedUpdate"));
            }
            Time.time = (float)sClock;
            Time.deltaTime = 1f / sFramesPerSecond;
            sClock += Time.deltaTime;
            live.Where(b => b.enabled).ToList().ForEach(b => Send(b, "Update"));
            foreach (var routine in sRoutines.ToArray())
            {
                if (routine.mOwner.mDestroyed)
                {
                    sRoutines.Remove(routine);
                }
                else if (Time.time > routine.mResumeTime)
                {
                    Step(routine);
                }
            }
            EndFrame();
        }

        /// <summary>Start on each live script that has not had it, as Unity does before a player's first click.</summary>
        public static void StartDue() => StartDue(Behaviours());

        static void StartDue(List<MonoBehaviour> live)
        {
            foreach (var behaviour in live.Where(b => !b.mStarted))
            {
                behaviour.mStarted = true;
                Send(behaviour, "Start");
            }
        }

        /// <summary>The frame's destroys, then the scene load asked for: all is destroyed and the new scene built and woken.</summary>
        public static void EndFrame()
        {
            sToDestroy.ForEach(Kill);
            sToDestroy.Clear();
            if (sSceneToLoad < 0)
            {
                return;
            }
            int index = sSceneToLoad;
            sSceneToLoad = -1;
            sObjects.ToList().ForEach(Kill);
            sRoutines.Clear();
            sBuilding = true;
            BuildScene(index);
            sBuilding = false;
            Behaviours().ForEach(Awake);
        }

        static List<MonoBehaviour> Behaviours() =>
            sObjects.Where(g => g.activeSelf).SelectMany(g => g.mComponents).OfType<MonoBehaviour>().ToList();

        static void Kill(Object obj)
        {
            obj.mDestroyed = true;
            if (obj is GameObject gameObject)
            {
                sObjects.Remove(gameObject);
                gameObject.mComponents.ForEach(c => c.mDestroyed = true);
            }
            else if (obj is Component component)
            {
                component.gameObject.mComponents.Remove(component);
            }
        }

        internal static void Awake(Component component)
        {
            if (!sBuilding && component is MonoBehaviour behaviour && behaviour.gameObject.activeSelf && !behaviour.mAwoken)
            {
                behaviour.mAwoken = true;
                Send(behaviour, "Awake");
            }
        }

        internal static void Send(Component component, string message, object value = null)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { mOwner = owner, mSteps = steps };
            sRoutines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.mSteps.MoveNext())
            {
                sRoutines.Remove(routine);
                return;
            }
            routine.mResumeTime = Time.time + (routine.mSteps.Current is WaitForSeconds wait ? wait.mSeconds : 0f);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sSceneToLoad = sceneBuildIndex;
    }
}
