// Stand-in for the Unity engine: the host's part, a frame loop of 0.02 s that runs behaviours, invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public int due;
            public string method;
            public IEnumerator routine;
        }

        static readonly List<Pending> pending = new List<Pending>();
        static int frame;

        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            GameObject.scene.Remove(prefab);
            return prefab;
        }

        public static void SetField(object target, string fieldName, object value)
        {
            target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void Frame()
        {
            frame++;
            Each(b =>
            {
                b.started = true;
                b.Call("Start");
            }, false);
            Each(b => b.Call("FixedUpdate"), true);
            // Bodies only move by velocity times fixedDeltaTime, with no gravity or gravityScale
            // applied and nothing stopping them at colliders, whereas Unity's 2D physics applies
            // gravity scaled by gravityScale and resolves contacts.
            foreach (var body in GameObject.scene.SelectMany(o => o.components).OfType<Rigidbody2D>())
            {
                var position = body.transform.position;
                body.transform.position = new Vector3(position.x + body.velocity.x * Time.fixedDeltaTime, position.y + body.velocity.y * Time.fixedDeltaTime, position.z);
            }
            Each(b => b.Call("Update"), true);
            foreach (var due in pending.Where(p => p.due <= frame).ToList())
            {
                pending.Remove(due);
                if (!GameObject.scene.Contains(due.owner.gameObject))
                {
                    continue;
                }
                if (due.routine != null)
                {
                    Resume(due);
                }
                else
                {
                    due.owner.Call(due.method);
                }
            }
            pending.RemoveAll(p => !GameObject.scene.Contains(p.owner.gameObject));
            Input.EndFrame();
        }

        static void Each(Action<MonoBehaviour> action, bool started)
        {
            foreach (var behaviour in GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.started == started && GameObject.scene.Contains(behaviour.gameObject))
                {
                    action(behaviour);
                }
            }
        }

        internal static void Schedule(Pending next, float seconds)
        {
            next.due = frame + (int)Math.Ceiling(seconds / Time.fixedDeltaTime - 0.001);
            pending.Add(next);
        }

        internal static void Resume(Pending routine)
        {
            if (routine.routine.MoveNext())
            {
                Schedule(routine, (routine.routine.Current as WaitForSeconds)?.seconds ?? Time.fixedDeltaTime);
            }
        }
    }
}
