// Stand-in for the Unity engine, written from what the game's scripts call: objects, components,
// coroutines and the frame loop that the host runs. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // Activo cuando el y todos sus padres lo estan
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// In this stub SetActive only sets the flag; Unity also calls OnEnable or OnDisable on the
        /// object's scripts when its active state changes.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unlike Unity, adding a component here calls no Awake or OnEnable, and this stub never
        /// sends Awake at all.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var componente = new T { gameObject = this };
            components.Add(componente);
            return componente;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform padre;
        Vector3 local;

        // El hijo guarda su lugar respecto del padre
        public Vector3 position
        {
            get => padre == null ? local : padre.position + local;
            set => local = padre == null ? value : value - padre.position;
        }

        public Transform parent
        {
            get => padre;
            set
            {
                var donde = position;
                padre = value;
                position = donde;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Corre en el acto hasta su primer yield
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var rutina = new Coroutine { owner = this, routine = routine };
            if (rutina.Advance())
            {
                Engine.coroutines.Add(rutina);
            }
            return rutina;
        }

        // Los scripts declaran sus mensajes privados: se llaman por nombre
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        object wait;
        float since;

        internal bool Advance()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            wait = routine.Current;
            since = Time.time;
            return true;
        }

        internal bool Ready => wait switch
        {
            WaitForSeconds espera => Time.time >= since + espera.seconds,
            WaitUntil hasta => hasta.predicate(),
            _ => true
        };
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    // El bucle que corre el anfitrion, un cuadro de dt segundos por llamada
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Physics runs once per call with this frame's dt, and FixedUpdate is never sent. Unity
        /// steps physics on its own fixed timestep, which can be several times or not at all per
        /// frame, and calls FixedUpdate for each step.
        /// </summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (var comportamiento in Behaviours())
            {
                if (!comportamiento.started)
                {
                    comportamiento.started = true;
                    comportamiento.Send("Start");
                }
            }
            Physics.Step(dt);
            foreach (var comportamiento in Behaviours())
            {
                comportamiento.Send("Update");
            }
            foreach (var rutina in coroutines.ToArray())
            {
                if (!rutina.owner.gameObject.activeInHierarchy || (rutina.Ready && !rutina.Advance()))
                {
                    coroutines.Remove(rutina);
                }
            }
            Input.Release();
            SceneManager.Load();
        }

        // Comportamientos activos en objetos activos, vistos uno a uno
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var comportamiento in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (comportamiento.enabled && comportamiento.gameObject.activeInHierarchy)
                {
                    yield return comportamiento;
                }
            }
        }
    }
}
