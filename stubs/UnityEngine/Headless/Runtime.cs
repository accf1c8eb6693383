// Stand-in for the Unity engine: the object registry, lifecycle, destroy queue, coroutines and invokes
// behind GameObject/MonoBehaviour. Driven one frame at a time by UnityEngine.Headless.Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Headless
{
    internal static class Runtime
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<Component> pendingAwake = new List<Component>();
        private static int suspended;
        internal static int creatingAsset;
        // The player's thread, the one that resets the world and runs its frames.
        internal static int playerThread;
        internal static int sceneForNewObjects = -1;

        private sealed class InvokeEntry
        {
            public MonoBehaviour Target;
            public string Method;
            public float Due;
            public float Repeat;
        }

        internal static void Reset()
        {
            playerThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
            foreach (var go in objects.ToArray())
            {
                if (go.transform.parent == null) DestroyNow(go);
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingAwake.Clear();
            suspended = 0;
            creatingAsset = 0;
            sceneForNewObjects = -1;
        }

        // ---- registration and activation ----

        internal static void Register(GameObject go)
        {
            if (creatingAsset > 0)
            {
                go.isAsset = true;
                return;
            }
            go.sceneHandle = sceneForNewObjects >= 0 ? sceneForNewObjects : SceneManagement.SceneManager.ActiveHandle;
            objects.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.owner.isAsset) return;
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (suspended > 0) pendingAwake.Add(mb);
            else Wake(mb);
        }

        // Holds Awake/OnEnable back while a scene or a copy is being put together; Resume runs them in order.
        internal static void Suspend()
        {
            suspended++;
        }

        internal static void Resume()
        {
            if (--suspended > 0) return;
            var list = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in list) Wake(mb);
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.owner.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (!mb.destroyed && !mb.onEnableCalled && mb.isActiveAndEnabled)
            {
                mb.onEnableCalled = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnableCalled) return;
            mb.onEnableCalled = false;
            Messages.Call(mb, "OnDisable");
        }

        private static List<MonoBehaviour> Tree(GameObject go)
        {
            var list = new List<MonoBehaviour>();
            if (!go.isAsset) Collect(go, list);
            return list;
        }

        private static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            list.AddRange(go.components.OfType<MonoBehaviour>());
            foreach (var child in go.transform.children) Collect(child.gameObject, list);
        }

        // Brings each behaviour's Awake/OnEnable/OnDisable in line with whether it is now active and enabled.
        private static void Apply(List<MonoBehaviour> list)
        {
            foreach (var mb in list)
            {
                if (mb.destroyed) continue;
                if (mb.owner.activeInHierarchy && (!mb.awoken || (mb.enabled && !mb.onEnableCalled)))
                {
                    if (suspended > 0) pendingAwake.Add(mb);
                    else Wake(mb);
                }
                else if (!mb.isActiveAndEnabled)
                {
                    Disable(mb);
                    if (!mb.owner.activeInHierarchy) StopCoroutines(mb, c => true);
                }
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            go.selfActive = value;
            Apply(Tree(go));
        }

        internal static void ParentChanged(GameObject go, bool wasActive)
        {
            if (go.isAsset || wasActive == go.activeInHierarchy) return;
            Apply(Tree(go));
        }

        internal static void EnabledChanged(Behaviour b, bool was)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || mb.owner.isAsset) return;
            Apply(new List<MonoBehaviour> { mb });
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float delay)
        {
            // An object marked isAsset is queued and later destroyed too, with no OnDisable or
            // OnDestroy because Tree gives an empty list for it; Unity refuses Destroy on an asset
            // and logs an error.
            if (!Object.IsAlive(obj)) return;
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyDue(bool all)
        {
            var due = destroyQueue.Where(p => all || p.Value <= Time.time).ToList();
            foreach (var p in due) destroyQueue.Remove(p);
            foreach (var p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            var go = obj as GameObject;
            if (go != null)
            {
                var tree = Tree(go);
                Physics2D.Destroying(go);
                foreach (var mb in tree) Disable(mb);
                foreach (var mb in tree)
                {
                    if (mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy");
                }
                var parent = go.transform.parent;
                if (parent != null) parent.children.Remove(go.transform);
                MarkDestroyed(go);
                return;
            }
            var component = obj as Component;
            if (component != null && component.owner != null)
            {
                if (component is Transform)
                {
                    // Destroying a Transform here destroys its whole GameObject; Unity logs an
                    // error instead and leaves both in place.
                    DestroyNow(component.owner);
                    return;
                }
                var mb = component as MonoBehaviour;
                if (mb != null)
                {
                    Disable(mb);
                    if (mb.awoken) Messages.Call(mb, "OnDestroy");
                    Forget(mb);
                }
                component.owner.components.Remove(component);
            }
            obj.destroyed = true;
        }

        private static void MarkDestroyed(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
            foreach (var c in go.components)
            {
                var mb = c as MonoBehaviour;
                if (mb != null) Forget(mb);
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        private static void Forget(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            StopCoroutines(mb, c => true);
            CancelInvoke(mb, null);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go == null) return;
            // For a child object this keeps its whole root; Unity logs a warning that
            // DontDestroyOnLoad only works for root GameObjects.
            go.transform.root.gameObject.keepOnLoad = true;
        }

        // ---- frame phases ----

        internal static void RunStarts()
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                var result = Messages.Call(mb, "Start") as IEnumerator;
                if (result != null && !mb.destroyed) StartCoroutine(mb, result);
            }
        }

        internal static void Broadcast(string message)
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Messages.Call(mb, message);
            }
        }

        internal static void BroadcastAll(string message, object arg)
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.isActiveAndEnabled) Messages.Call(mb, message, arg, true);
            }
        }

        internal static void SendMessage(GameObject go, string method, object value, bool hasArg)
        {
            foreach (var c in go.components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed) Messages.Call(mb, method, value, hasArg);
            }
        }

        // ---- invokes ----

        internal static void Invoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { Target = target, Method = method, Due = Time.time + time, Repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(e => e.Target == (object)target && (method == null || e.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Any(e => e.Target == (object)target && (method == null || e.Method == method));
        }

        internal static void RunInvokes()
        {
            foreach (var e in invokes.ToArray())
            {
                if (e.Due > Time.time || !invokes.Contains(e)) continue;
                if (e.Target.destroyed)
                {
                    invokes.Remove(e);
                    continue;
                }
                if (e.Repeat > 0f) e.Due += e.Repeat;
                else invokes.Remove(e);
                Messages.Call(e.Target, e.Method);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var c = new Coroutine(owner, routine);
            if (!owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.Done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.Owner == (object)owner && match(c))
                {
                    c.Done = true;
                    coroutines.Remove(c);
                }
            }
        }

        private static void Advance(Coroutine c)
        {
            c.Waiting = null;
            while (!c.Done)
            {
                var top = c.Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    c.Stack.Clear();
                }
                if (!moved)
                {
                    if (c.Stack.Count > 0) c.Stack.Pop();
                    if (c.Stack.Count == 0)
                    {
                        c.Done = true;
                        coroutines.Remove(c);
                    }
                    continue;
                }
                var current = top.Current;
                var nested = current as IEnumerator;
                if (nested != null)
                {
                    c.Stack.Push(nested);
                    continue;
                }
                c.Waiting = current;
                c.YieldFrame = Time.frameCount;
                var wait = current as WaitForSeconds;
                if (wait != null) c.ResumeAt = Time.time + wait.seconds;
                return;
            }
        }

        internal enum Phase
        {
            Update,
            FixedUpdate,
            EndOfFrame
        }

        internal static void RunCoroutines(Phase phase)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.Done || !Ready(c, phase)) continue;
                Advance(c);
            }
        }

        private static bool Ready(Coroutine c, Phase phase)
        {
            var w = c.Waiting;
            if (w is WaitForFixedUpdate) return phase == Phase.FixedUpdate;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (phase != Phase.Update || c.YieldFrame >= Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= c.ResumeAt;
            var other = w as Coroutine;
            if (other != null) return other.Done;
            var op = w as AsyncOperation;
            return op == null || op.isDone;
        }
    }
}
