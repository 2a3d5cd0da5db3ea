// Stand-in for the Unity player loop: the scene list, the frame loop that the host and the tests
// drive, Unity's messages (reached by name), coroutines, Invoke, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static AsyncOperation pendingLoad;
        static int pendingScene, frameCount;
        static string guiClick;

        public static Action<string> Output = Console.WriteLine;
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static GameObject Gaze;
        public static KeyCode KeyDown;
        public static bool QuitRequested;

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        /// <summary>Destroys every object, kept ones too, and clears all pending work.</summary>
        public static void Reset()
        {
            // What OnDisable creates while the old objects go is destroyed too.
            for (int i = 0; i < 3 && roots.Count > 0; i++) foreach (GameObject go in roots.ToArray()) DestroyObject(go);
            roots.Clear(); coroutines.Clear(); invokes.Clear(); Exceptions.Clear();
            DG.Tweening.DOTween.tweens.Clear(); pendingLoad = null; Gaze = null; guiClick = null;
            KeyDown = KeyCode.None; QuitRequested = false; Time.time = 0;
        }

        /// <summary>Destroys what isn't kept and builds the scene registered for the index.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in roots.ToArray()) if (!go.kept) DestroyObject(go);
            scenes[index]();
        }

        internal static AsyncOperation LoadSceneAsync(int index)
        {
            pendingScene = index;
            return pendingLoad = new AsyncOperation();
        }

        public static void Print(object message)
        {
            Output?.Invoke(message == null ? "Null" : message.ToString());
        }

        public static void ClickGui(string label) { guiClick = label.Trim(); }
        internal static bool GuiClicked(string label)
        {
            if (guiClick == null || guiClick != label.Trim()) return false;
            guiClick = null;
            return true;
        }

        /// <summary>The native app's UnitySendMessage: a public method of a script on the named object.</summary>
        public static void SendMessage(string objectName, string method, string value)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null) { Print("SendMessage: no object " + objectName); return; }
            foreach (Component c in go.components.ToArray())
            {
                MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
                if (m == null) continue;
                Call(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value }));
                return;
            }
            Print("SendMessage: no method " + method + " on " + objectName);
        }

        /// <summary>One frame: scene load, Start, FixedUpdate, Update, coroutines, Invoke, tweens, OnGUI, end of frame.</summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            if (pendingLoad != null)
            {
                AsyncOperation op = pendingLoad;
                pendingLoad = null;
                LoadScene(pendingScene);
                op.isDone = true;
            }
            List<MonoBehaviour> active = ActiveBehaviours();
            foreach (MonoBehaviour b in active)
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once per Frame whatever deltaTime is, and no LateUpdate is
            // sent. Unity runs FixedUpdate zero or more times per frame at its fixed timestep and
            // calls LateUpdate after Update.
            foreach (MonoBehaviour b in active) if (Live(b)) Send(b, "FixedUpdate");
            foreach (MonoBehaviour b in active) if (Live(b)) Send(b, "Update");
            StepCoroutines(false);
            foreach (Pending p in invokes.ToArray())
            {
                if (p.at > Time.time) continue;
                invokes.Remove(p);
                if (p.owner != null) Send(p.owner, p.method);
            }
            DG.Tweening.DOTween.Advance(deltaTime);
            // OnGUI is sent once per frame here, whereas Unity calls it at least twice per frame,
            // for layout and repaint, and again for each input event.
            foreach (MonoBehaviour b in ActiveBehaviours()) Send(b, "OnGUI");
            StepCoroutines(true);
            guiClick = null;
            KeyDown = KeyCode.None;
        }

        static bool Live(MonoBehaviour b) { return b != null && b.enabled && b.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b && b.enabled) list.Add(b);
            return list;
        }

        /// <summary>Every active object, depth first.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            Stack<Transform> stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.go.destroyed || !t.go.activeSelf_) continue;
                yield return t.go;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        public static string PathOf(GameObject go)
        {
            string path = string.Empty;
            for (Transform t = go.transform; t != null; t = t.parent_) path = "/" + t.go.name + path;
            return path;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            MethodInfo m = null;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && (m == null || candidate.GetParameters().Length < m.GetParameters().Length)) m = candidate;
            return methods[(type, name)] = m;
        }

        internal static void Send(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m != null && m.GetParameters().Length == 0) Call(() => m.Invoke(c, null));
        }

        static void Call(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            Exceptions.Add(e);
            Print(e.GetType().Name + ": " + e.Message);
        }

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Propagate(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (nowActive) Activate(c);
                else if (c is MonoBehaviour b && b.awoken && b.enabled)
                {
                    Send(b, "OnDisable");
                    StopCoroutines(b, null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.go.activeSelf_ && !child.go.destroyed) Propagate(child.go, nowActive);
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go == null) return;
            if (go.activeInHierarchy) Propagate(go, false);
            MarkDestroyed(go);
            if (go.transform.parent_ != null) go.transform.parent_.children.Remove(go.transform);
            else roots.Remove(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.go);
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // Instantiate: copies the tree; references that point inside it point at the copies.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            roots.Add(copy);
            if (copy.activeSelf_) Propagate(copy, true);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name, false) { tag = original.tag, activeSelf_ = original.activeSelf_ };
            map[original] = copy;
            RectTransform from = (RectTransform)original.transform, to = (RectTransform)copy.transform;
            to.position = from.position; to.rotation = from.rotation; to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta; to.anchorMin = from.anchorMin; to.anchorMax = from.anchorMax; to.pivot = from.pivot;
            map[from] = to;
            for (int i = 1; i < original.components.Count; i++)
            {
                Component c = (Component)original.components[i].CloneRaw();
                c.go = copy;
                if (c is MonoBehaviour b) { b.awoken = false; b.started = false; }
                copy.components.Add(c);
                map[original.components[i]] = c;
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CloneTree(child.go, map);
                childCopy.transform.parent_ = to;
                to.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Delegate) f.SetValue(c, null);
                    else if (value is Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(value.GetType()));
                    else if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
                    {
                        IList copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list) copy.Add(item is Object io && map.TryGetValue(io, out Object m) ? m : item);
                        f.SetValue(c, copy);
                    }
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine co = new Coroutine { routine = routine, owner = owner, method = method };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner && (method == null || co.method == method)) co.done = true;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e) { co.done = true; Report(e); return; }
            object wait = co.routine.Current;
            if (wait is IEnumerator nested) wait = StartCoroutine(co.owner, nested, null);
            co.wait = wait;
            co.frame = frameCount;
            if (wait is WaitForSeconds seconds) co.until = Time.time + seconds.seconds;
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (endOfFrame != co.wait is WaitForEndOfFrame) continue;
                bool ready = co.wait switch
                {
                    null => co.frame < frameCount,
                    WaitForSeconds _ => Time.time >= co.until,
                    WaitForEndOfFrame _ => true,
                    WWW www => www.isDone,
                    AsyncOperation op => op.isDone,
                    Coroutine other => other.done,
                    _ => co.frame < frameCount,
                };
                if (ready) Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }
    }
}
