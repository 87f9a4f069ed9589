// Stand-in for the Unity host, not Unity itself: the level's objects, one frame step and emptying
// the level, so that the scripts of src/ run for real.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time, repeat;
        }

        // The live objects of the level; the host adds the level's objects here.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> removals = new List<KeyValuePair<Object, float>>();
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        // One frame: Start once before a behaviour's first Update, then Update, FixedUpdate, the Invoke
        // calls that are due, the contacts, OnGUI and the removals that are due. Objects created
        // during the frame start in the next.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            GUI.drawn.Clear();
            List<MonoBehaviour> live = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live)
                if (!b.started && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            Call(live, "Update");
            Call(live, "FixedUpdate");
            foreach (Invocation i in invokes.ToArray())
                while (invokes.Contains(i) && i.time <= Time.time)
                {
                    if (i.repeat < 0) invokes.Remove(i);
                    else i.time += i.repeat;
                    Call(i.target, i.method, null);
                }
            Contacts();
            Call(live, "OnGUI");
            foreach (KeyValuePair<Object, float> r in removals.ToArray())
                if (r.Value <= Time.time)
                {
                    removals.Remove(r);
                    Remove(r.Key);
                }
        }

        // Removes every object for the next level; statics and PlayerPrefs stay.
        public static void Clear()
        {
            foreach (GameObject o in objects.ToArray()) Remove(o);
            invokes.Clear();
            removals.Clear();
            touching.Clear();
            Time.timeSinceLevelLoad = 0;
            Application.levelAsked = null;
        }

        static void Call(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour b in behaviours)
                if (!b.destroyed) Call(b, method, null);
        }

        // Calls the method by name, as Unity does, with the value if it takes one.
        internal static void Call(MonoBehaviour b, string method, object value)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void Remove(Object obj)
        {
            obj.destroyed = true;
            GameObject o = obj as GameObject;
            if (o != null)
            {
                objects.Remove(o);
                foreach (Component c in o.components) c.destroyed = true;
            }
            else if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // The box of a collider: its position plus or minus half its scale, in x and y.
        internal static Rect Box(Collider c)
        {
            Vector3 at = c.transform.position, size = c.transform.localScale;
            float width = Math.Abs(size.x), height = Math.Abs(size.y);
            return new Rect(at.x - width / 2, at.y - height / 2, width, height);
        }

        // Each two enabled colliders whose boxes begin to overlap get OnTriggerEnter if either is a
        // trigger, else OnCollisionEnter.
        static void Contacts()
        {
            List<Collider> colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null && c.enabled).ToList();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!Box(a).Overlaps(Box(b))) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                    }
                }
            touching = now;
        }
    }
}
