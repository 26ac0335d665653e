// Stand-in for Unity's engine: objects, components and scripts, written from the calls in src/Assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        // Switching on wakes the scripts (Awake once, then OnEnable); switching off stops their coroutines
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            foreach (var script in GetComponents<MonoBehaviour>())
            {
                if (value)
                {
                    script.Enable();
                }
                else
                {
                    // Unity also sends OnDisable to each enabled script when its object is
                    // switched off; this stub sends nothing and only stops the coroutines.
                    script.StopAllCoroutines();
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                FrameLoop.scripts.Add(script);
                if (activeSelf)
                {
                    script.Enable();
                }
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            FrameLoop.StartRoutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            FrameLoop.StopRoutines(this);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            FrameLoop.repeats.Add(new FrameLoop.Repeat { owner = this, methodName = methodName, next = FrameLoop.Now + time, rate = repeatRate });
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            // OnEnable is sent even when the script's enabled field is false, whereas Unity sends
            // it only to enabled scripts. Awake is sent either way, as in Unity.
            Send("OnEnable");
        }

        // Calls the script's own method of that name (private ones too), if it has one
        internal void Send(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }
}
