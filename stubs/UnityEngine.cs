// Plain stand-in for the Unity engine: only what the scripts call, and a game clock that runs
// fixed frames of 1/50 s, each firing the Invokes that are due and then the tween update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
    public class HideInInspectorAttribute : Attribute { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class GameObject
    {
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        readonly List<MonoBehaviour> components = new();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Awake, OnEnable and Start all run inside AddComponent here, unlike Unity, which runs
            // Start later, just before the first frame update; on an inactive object nothing runs,
            // and a later SetActive(true) sends only OnEnable, whereas Unity would then also run
            // Awake and Start.
            if (activeSelf)
            {
                component.Send("Awake");
                component.Send("OnEnable");
                component.Send("Start");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            foreach (MonoBehaviour component in components)
                component.Send(value ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public void Invoke(string methodName, float time)
        {
            Time.invokes.Add((this, methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Time.invokes.RemoveAll(invoke => invoke.target == this && invoke.method == methodName);
        }

        // The engine's messages are private in the scripts, so they are reached by name.
        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public static class Time
    {
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new();
        static int frames;

        public static float time => frames / 50f;

        public static void Run(float seconds)
        {
            for (int end = frames + (int)Math.Round(seconds * 50); frames < end;)
            {
                frames++;
                foreach (var invoke in invokes.FindAll(invoke => invoke.due <= time))
                {
                    invokes.Remove(invoke);
                    invoke.target.Send(invoke.method);
                }
                DG.Tweening.DOTween.Update(1 / 50f);
            }
        }
    }
}
