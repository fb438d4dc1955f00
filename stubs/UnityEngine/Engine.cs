// Stand-in for the Unity engine (see README.md): the running scene and the frame loop. Engine.Step
// is the stand-in's own name for what Unity does each frame; a host calls it to run the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int afterStep;
        }

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Pending> pending = new List<Pending>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static double time;
        static int step;

        internal static string ActiveScene { get; private set; } = "";

        // One frame: time moves on, new behaviours start, contacts and particle hits are sent,
        // Update runs, then due Invokes and coroutines.
        public static void Step(float deltaTime)
        {
            step++;
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Physics();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Running(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Pending due in pending.ToArray())
            {
                if (due.afterStep < step && due.due <= time + 1e-6 && pending.Remove(due))
                {
                    if (due.routine == null)
                    {
                        Send(due.owner, due.method);
                    }
                    else
                    {
                        Advance(due);
                    }
                }
            }
        }

        static bool Running(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy).ToArray();

        internal static Collider2D[] Colliders() =>
            Live().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

        /// <summary>
        /// Any overlapping enabled colliders on different active objects get OnTriggerEnter2D, then
        /// OnTriggerStay2D. Unity would also need a Rigidbody2D and a trigger collider, and would
        /// send OnTriggerExit2D when they part, which this stub never does.
        /// </summary>
        static void Physics()
        {
            Collider2D[] colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var messages = new List<(GameObject to, string message, object about)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        messages.Add((a.gameObject, message, b));
                        messages.Add((b.gameObject, message, a));
                    }
                }
            }
            contacts = now;
            foreach (ParticleSystem particles in Live().SelectMany(o => o.components.OfType<ParticleSystem>()))
            {
                if (!particles.isPlaying)
                {
                    continue;
                }
                foreach (Collider2D hit in colliders)
                {
                    if (hit.gameObject != particles.gameObject && hit.Holds(particles.transform.position))
                    {
                        messages.Add((particles.gameObject, "OnParticleCollision", hit.gameObject));
                        messages.Add((hit.gameObject, "OnParticleCollision", particles.gameObject));
                    }
                }
            }
            foreach (var (to, message, about) in messages)
            {
                foreach (MonoBehaviour behaviour in to.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!behaviour.destroyed)
                    {
                        Send(behaviour, message, about);
                    }
                }
            }
        }

        // Messages are found by name whatever their access, as Unity does; a behaviour without one
        // is skipped.
        internal static MethodInfo Message(MonoBehaviour behaviour, string name)
        {
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, AnyInstance);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>
        /// An exception from a message propagates out of Step, so later behaviours miss that frame;
        /// Unity logs it and goes on.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = Message(behaviour, name);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float seconds) =>
            pending.Add(new Pending { owner = owner, method = method, due = time + seconds });

        // Runs at once up to the first yield.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Advance(new Pending { owner = owner, routine = routine });
            return new Coroutine();
        }

        /// <summary>
        /// Anything yielded other than WaitForSeconds resumes on the next step. Unlike Unity,
        /// deactivating the object does not stop the coroutine; only Destroy does.
        /// </summary>
        static void Advance(Pending coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.due = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
                coroutine.afterStep = step;
                pending.Add(coroutine);
            }
        }

        internal static void Register(GameObject gameObject) => objects.Add(gameObject);

        internal static GameObject Find(string name) => objects.Find(o => o.name == name && o.activeInHierarchy);

        internal static void Keep(Object target) => kept.Add(target is Component c ? c.gameObject : (GameObject)target);

        /// <summary>
        /// This takes effect at once with no OnDestroy, whereas Unity destroys at the end of the
        /// frame and sends OnDestroy.
        /// </summary>
        internal static void Destroy(Object target)
        {
            if (target is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.Children)
                {
                    Destroy(child.gameObject);
                }
                gameObject.transform.parent = null;
                foreach (Component component in gameObject.components.ToArray())
                {
                    Destroy(component);
                }
                objects.Remove(gameObject);
                kept.Remove(gameObject);
            }
            else if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                pending.RemoveAll(p => ReferenceEquals(p.owner, component));
            }
            target.destroyed = true;
        }

        /// <summary>
        /// This swaps scenes within the call and builds no objects for the new scene, whereas Unity
        /// finishes LoadScene on the next frame and loads the scene's contents.
        /// </summary>
        internal static void LoadScene(string name)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.transform.parent == null && !kept.Contains(gameObject))
                {
                    Destroy(gameObject);
                }
            }
            ActiveScene = name;
        }
    }
}
