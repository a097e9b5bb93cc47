/*
 * Stand-in for the Unity player loop, for hosts and tests only: it holds the scene and runs it a
 * frame at a time (Start, triggers, pointer messages, Update, coroutines and Invoke, pending
 * destroys, level change), sending the scripts' messages by name as Unity does.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double at;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)>();
        static GameObject pressed;
        static bool wasHeld;
        static int frameCount;

        // Sets the pointer (screen pixels) and button 0 for the frames that follow.
        public static void Pointer(Vector3 screen, bool held)
        {
            Input.mousePosition = screen;
            Input.held = held;
        }

        // The key reads as released in the next frame.
        public static void KeyUp(KeyCode key) => Input.nextKeyUp = key;

        public static void Frame(int count = 1)
        {
            for (int n = 0; n < count && Application.isPlaying; n++)
            {
                frameCount++;
                Time.clock += Time.deltaTime;
                Input.keyUp = Input.nextKeyUp;
                Input.nextKeyUp = null;
                Input.up = wasHeld && !Input.held;
                foreach (var behaviour in Behaviours().Where(b => b.enabled && !b.started))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                Triggers();
                PointerMessages();
                // Only Update is sent each frame; FixedUpdate and LateUpdate, which Unity also
                // calls, are never sent.
                foreach (var behaviour in Behaviours().Where(b => b.enabled && b.started))
                    Send(behaviour, "Update");
                RunRoutines();
                foreach (var obj in doomed.ToList()) Kill(obj);
                doomed.Clear();
                if (Application.nextLevel != null) ChangeLevel();
                Input.keyUp = null;
                wasHeld = Input.held;
            }
        }

        // Empties the scene and resets time, level, pointer and quit state.
        public static void Clear()
        {
            Empty();
            doomed.Clear();
            wasHeld = Input.held = Input.up = false;
            Input.keyUp = Input.nextKeyUp = null;
            Time.clock = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = "";
            Application.loadedLevel = 0;
            Application.nextLevel = null;
            Application.isPlaying = true;
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // A component that is to be destroyed at the end of the frame gets no more messages.
        internal static void Send(Component target, string message, params object[] args)
        {
            if (doomed.Contains(target) || doomed.Contains(target.gameObject)) return;
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void SendToObject(GameObject target, string message, params object[] args)
        {
            if (target.destroyed) return;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, message, args);
        }

        /// <summary>
        /// This sends Awake only, and OnEnable, which Unity sends after Awake and on each
        /// activation, is never sent.
        /// </summary>
        internal static void Awake(MonoBehaviour behaviour)
        {
            behaviour.awoken = true;
            Send(behaviour, "Awake");
        }

        internal static void Wake(GameObject obj)
        {
            foreach (var behaviour in obj.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) Awake(behaviour);
            foreach (var child in obj.transform.children.ToList())
                if (child.gameObject.activeSelf) Wake(child.gameObject);
        }

        // Copies an object with its components' field values and its children.
        internal static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(false);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.components.AddRange(original.components.Skip(1).Select(c => c.CopyTo(copy)));
            foreach (var child in original.transform.children) Copy(child.gameObject).transform.SetParent(copy.transform);
            copy.SetActive(original.activeSelf);
            return copy;
        }

        /// <summary>
        /// Unlike Unity, destroying sends no OnDisable or OnDestroy to the removed behaviours.
        /// </summary>
        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            foreach (var child in gameObject.transform.children.ToList()) Kill(child.gameObject);
            foreach (var part in gameObject.components) part.destroyed = true;
            gameObject.transform.SetParent(null);
            objects.Remove(gameObject);
        }

        static void Empty()
        {
            foreach (var obj in objects) obj.destroyed = true;
            objects.Clear();
            routines.Clear();
            touching.Clear();
            pressed = null;
        }

        static void ChangeLevel()
        {
            Empty();
            Application.loadedLevelName = Application.nextLevel;
            Application.loadedLevel = Application.nextLevelIndex;
            Application.nextLevel = null;
        }

        internal static List<Collider2D> Colliders() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        // Every pair of overlapping colliders, at least one a trigger, gets Enter, then Stay, then Exit.
        static void Triggers()
        {
            var colliders = Colliders();
            var now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Unity needs a Rigidbody2D on one of the two objects for trigger messages,
                    // but here any overlapping pair with a trigger counts.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.bounds.Overlaps(b.bounds)) now.Add((a, b));
                }
            foreach (var pair in touching.Except(now).ToList()) Tell(pair, "OnTriggerExit2D");
            foreach (var pair in now) Tell(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            touching = now;
        }

        static void Tell((Collider2D a, Collider2D b) pair, string message)
        {
            SendToObject(pair.a.gameObject, message, pair.b);
            SendToObject(pair.b.gameObject, message, pair.a);
        }

        static void PointerMessages()
        {
            if (Input.held && !wasHeld)
            {
                var world = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                pressed = Colliders().Where(c => c.bounds.Contains(world))
                    .OrderByDescending(c => c.GetComponent<SpriteRenderer>()?.sortingOrder ?? 0)
                    .FirstOrDefault()?.gameObject;
                if (pressed != null) SendToObject(pressed, "OnMouseDown");
            }
            else if (pressed != null && Input.held) SendToObject(pressed, "OnMouseDrag");
            else if (pressed != null && Input.up)
            {
                SendToObject(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) =>
            routines.Add(new Routine { owner = owner, method = method, at = Time.clock + time, frame = frameCount });

        /// <summary>
        /// Any yielded value other than WaitForSeconds resumes the routine next frame, including a
        /// Coroutine from a nested StartCoroutine, whereas Unity waits for a yielded coroutine to
        /// finish.
        /// </summary>
        static void Step(Routine routine)
        {
            routine.frame = frameCount;
            if (!routine.body.MoveNext()) routines.Remove(routine);
            else if (routine.body.Current is WaitForSeconds wait) routine.at = Time.clock + wait.seconds;
        }

        static void RunRoutines()
        {
            foreach (var routine in routines.ToList())
            {
                // A routine ends only when its owner is destroyed, so deactivating the owner's
                // object, which stops its coroutines in Unity, leaves them running here.
                if (routine.owner.destroyed) routines.Remove(routine);
                else if (routine.frame == frameCount || Time.clock < routine.at - 1e-6) continue;
                else if (routine.body != null) Step(routine);
                else
                {
                    routines.Remove(routine);
                    Send(routine.owner, routine.method);
                }
            }
        }
    }
}
