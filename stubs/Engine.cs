// Stand-in for the Unity engine (not Unity's code): the host's side of it. It holds the scene's
// objects, steps the frames, delivers trigger and collision messages, and prints one line for each
// change on the screen or in the speakers.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Where the screen and the speakers print; null prints nothing.
        /// </summary>
        public static TextWriter Output;
        internal static double Now;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Object> destroyQueue = new List<Object>();

        public static void Print(string line)
        {
            if (Output != null) Output.WriteLine(line);
        }

        /// <summary>
        /// Unloads the scene: every object is destroyed and game time starts again at zero.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToArray()) Object.Destroy(go);
            Flush();
            Now = 0;
            Time.time = 0;
        }

        /// <summary>
        /// A prefab: an object kept out of the scene, that only Instantiate copies.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            Objects.Remove(go);
            go.active = true;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Objects)
                if (go.name == name) return go;
            return null;
        }

        /// <summary>
        /// One frame: Start for new behaviours, Update, the coroutines due, then the destroyed objects go.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Now += deltaTime;
            Time.time = (float)Now;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in Behaviours(true))
            {
                if (!b.started && b.enabled)
                {
                    b.started = true;
                    b.Send("Start", null);
                }
            }
            foreach (MonoBehaviour b in Behaviours(true))
                if (b.started && b.enabled) b.Send("Update", null);
            foreach (MonoBehaviour b in Behaviours(false)) b.StepCoroutines();
            Flush();
        }

        /// <summary>
        /// other enters (or leaves) the trigger of zone.
        /// </summary>
        public static void Trigger(GameObject zone, GameObject other, bool enter)
        {
            SendAll(zone, enter ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
        }

        public static void Collide(GameObject a, GameObject b)
        {
            SendAll(a, "OnCollisionEnter", new Collision(b));
            SendAll(b, "OnCollisionEnter", new Collision(a));
        }

        static void SendAll(GameObject go, string message, object arg)
        {
            if (!go.active) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.awoken) b.Send(message, arg);
            }
        }

        static List<MonoBehaviour> Behaviours(bool live)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
            {
                if (!go.active) continue;
                foreach (Component c in go.components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.awoken && !(live && b.pendingDestroy)) list.Add(b);
                }
            }
            return list;
        }

        internal static void Queue(Object obj)
        {
            destroyQueue.Add(obj);
        }

        static void Flush()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                GameObject go = obj as GameObject;
                if (go == null)
                {
                    Remove((Component)obj);
                    continue;
                }
                foreach (Component c in go.components.ToArray()) Remove(c);
                go.destroyed = true;
                Objects.Remove(go);
                Print("[screen] " + go.name + " is gone");
            }
        }

        static void Remove(Component c)
        {
            if (c.destroyed) return;
            if (c.gameObject.active) c.Deactivate();
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.awoken) b.Send("OnDestroy", null);
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message.ToString());
        }
    }
}
