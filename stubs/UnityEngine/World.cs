// Stand-in for the Unity engine, not Unity: the world the objects live in (hierarchy, lifecycle
// messages, frames, coroutines, Invoke, Destroy, scenes, Instantiate), written from what the
// project's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Holds the whole simulated world in static state: scenes with their root objects, live
    /// behaviours, coroutines, pending Invoke and Destroy calls, and the collider pairs touching
    /// last frame. Step runs one frame in order: trigger messages, Start, Update, due Invokes,
    /// ready coroutines, LateUpdate, end-of-frame coroutines, due destroys, then queued scene loads
    /// and unloads, then the input reset. Refresh sends Awake, OnEnable and OnDisable as active
    /// state changes, and does nothing while deferring is above zero, so a scene build or an
    /// Instantiate finishes before any message is sent. Because all of this is static, Reset must
    /// run between separate runs.
    /// </summary>
    internal class SceneData
    {
        public string name;
        public int buildIndex = -1;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    internal static class World
    {
        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static readonly SceneData dontDestroy = new SceneData { name = "DontDestroyOnLoad" };
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<string> buildOrder = new List<string>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Action> sceneOps = new List<Action>();
        static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        internal static SceneData building, active;
        internal static int deferring;
        internal static bool makingAssets;

        internal static void Reset()
        {
            foreach (var g in Hierarchy(true).ToList()) foreach (var o in g.All().Append<Object>(g)) o.destroyed = true;
            scenes.Clear(); dontDestroy.roots.Clear(); builders.Clear(); buildOrder.Clear(); behaviours.Clear();
            coroutines.Clear(); invokes.Clear(); destroys.Clear(); sceneOps.Clear(); touching.Clear();
            building = active = null; deferring = 0; makingAssets = false;
            Resources.assets.Clear();
        }

        // ---- hierarchy ----
        internal static void Register(GameObject g)
        {
            g.Attach(new RectTransform());
            if (makingAssets) { g.isAsset = true; return; }
            var s = building ?? active;
            g.built = building != null;
            if (s == null) { s = new SceneData { name = "" }; scenes.Add(s); active = s; }
            g.scene = s; s.roots.Add(g);
        }
        internal static List<GameObject> Siblings(Transform t) => t.gameObject.scene?.roots ?? new List<GameObject>();

        internal static void Reparent(Transform t, Transform p)
        {
            var g = t.gameObject;
            if (t.parentT != null) t.parentT.children.Remove(t);
            else { g.scene?.roots.Remove(g); }
            t.parentT = p;
            if (p != null) { p.children.Add(t); g.scene = null; g.isAsset = p.gameObject.isAsset; }
            else if (!g.isAsset) { g.scene = building ?? active ?? scenes.FirstOrDefault(); g.scene?.roots.Add(g); }
        }

        internal static IEnumerable<GameObject> Subtree(GameObject g)
        {
            yield return g;
            foreach (var c in g.trans.children.ToList()) foreach (var d in Subtree(c.gameObject)) yield return d;
        }
        internal static IEnumerable<GameObject> Hierarchy(bool withDestroyed = false) =>
            scenes.Append(dontDestroy).SelectMany(s => s.roots.ToList()).SelectMany(Subtree).Where(g => withDestroyed || !g.destroyed);

        internal static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.Trim('/').Split('/');
                foreach (var g in Hierarchy().Where(g => g.trans.parent == null && g.name == parts[0] && g.activeInHierarchy))
                {
                    var t = parts.Length == 1 ? g.trans : g.trans.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Hierarchy().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            var live = Hierarchy().Where(g => g.activeInHierarchy);
            return type == typeof(GameObject) ? live : live.SelectMany(g => g.All()).Where(type.IsInstanceOfType);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g == null || g.isAsset) return;
            if (g.trans.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            g.scene?.roots.Remove(g);
            g.scene = dontDestroy;
            if (!dontDestroy.roots.Contains(g)) dontDestroy.roots.Add(g);
        }

        // ---- lifecycle ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
        static void Message(MonoBehaviour b, string name, params object[] args)
        {
            var r = Call(b, name, args);
            if (r is IEnumerator e && b.gameObject.activeInHierarchy) StartCoroutine(b, e);
        }
        internal static void SendToAll(GameObject g, string name, params object[] args)
        {
            foreach (var b in g.All().OfType<MonoBehaviour>().ToList()) Message(b, name, args);
        }

        internal static void Added(Component c)
        {
            if (building != null || c.gameObject.isAsset) SceneDefaults(c);
            if (c is MonoBehaviour b) { behaviours.Add(b); Refresh(c.gameObject); }
        }

        // A script read from a scene file has no null string, list or array among its serialized
        // fields: the ones its code leaves null are empty.
        static void SceneDefaults(Component c)
        {
            foreach (var f in Fields(c.GetType()))
            {
                if (f.DeclaringType.Assembly == typeof(World).Assembly || f.GetValue(c) != null) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        // Brings every behaviour under g in line with its object's active state and its own enabled flag.
        internal static void Refresh(GameObject g)
        {
            if (deferring > 0 || g.isAsset) return;
            foreach (var o in Subtree(g).ToList())
            {
                bool live = o.activeInHierarchy;
                foreach (var b in o.All().OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed || b.destroyPending) continue;
                    if (live && !b.awoken) { b.awoken = true; Message(b, "Awake"); }
                    if (live && b.enabled && !b.enableSent && b.awoken && !b.destroyed) { b.enableSent = true; Message(b, "OnEnable"); }
                    else if ((!live || !b.enabled) && b.enableSent) { b.enableSent = false; Message(b, "OnDisable"); }
                    if (!live) StopCoroutines(b, c => true);
                }
            }
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float t)
        {
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
            obj.destroyPending = t <= 0 || obj.destroyPending;
            destroys.Add((obj, Time.now + t));
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                var all = Subtree(g).ToList();
                foreach (var o in all)
                    foreach (var b in o.All().OfType<MonoBehaviour>().ToList()) Kill(b);
                if (g.trans.parentT != null) g.trans.parentT.children.Remove(g.trans);
                g.scene?.roots.Remove(g);
                foreach (var o in all) { o.destroyed = true; foreach (var c in o.All()) c.destroyed = true; }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b) Kill(b);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void Kill(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (b.enableSent) { b.enableSent = false; Message(b, "OnDisable"); }
            StopCoroutines(b, c => true);
            if (b.awoken) Message(b, "OnDestroy");
            b.destroyed = true;
            behaviours.Remove(b);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        static void Advance(Coroutine c)
        {
            while (true)
            {
                bool more;
                try { more = c.routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (!more || c.owner.destroyed) { Finish(c); return; }
                var y = c.routine.Current;
                c.waitFrame = Time.frameCount;
                if (y is IEnumerator nested) y = StartCoroutine(c.owner, nested);
                if (y is Coroutine child && child.done) continue;
                c.wait = y;
                if (y is WaitForSeconds w) c.until = Time.now + w.seconds;
                if (y is WaitForSecondsRealtime wr) c.until = Time.real + wr.seconds;
                return;
            }
        }
        static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }
        static bool Ready(Coroutine c)
        {
            if (c.done) return false;
            switch (c.wait)
            {
                case WaitForEndOfFrame _: return false;
                case WaitForSeconds _: return Time.now >= c.until - 1e-6;
                case WaitForSecondsRealtime _: return Time.real >= c.until - 1e-6;
                case Coroutine child: return child.done;
                case AsyncOperation op: return op.isDone && Time.frameCount > c.waitFrame;
                default: return Time.frameCount > c.waitFrame;
            }
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) Finish(c);
        }
        internal static void Invoke(MonoBehaviour b, string method, float time) => invokes.Add((b, method, Time.now + time));

        // ---- frames ----
        internal static void Step(float dt)
        {
            Time.frameCount++;
            Time.real += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;

            Triggers();
            foreach (var b in behaviours.ToList())
                if (Live(b) && !b.started) { b.started = true; Message(b, "Start"); }
            foreach (var b in behaviours.ToList())
                if (Live(b) && b.started) Message(b, "Update");
            foreach (var inv in invokes.Where(i => Time.now >= i.at - 1e-6).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner.destroyed) continue;
                Message(inv.owner, inv.method);
            }
            foreach (var c in coroutines.ToList()) if (Ready(c)) Advance(c);
            foreach (var b in behaviours.ToList())
                if (Live(b) && b.started) Message(b, "LateUpdate");
            foreach (var c in coroutines.ToList()) if (c.wait is WaitForEndOfFrame && !c.done) Advance(c);
            foreach (var d in destroys.Where(d => Time.now >= d.at - 1e-6).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
            var ops = sceneOps.ToList();
            sceneOps.Clear();
            foreach (var op in ops) op();
            Array.Clear(Input.down, 0, 3); Array.Clear(Input.up, 0, 3); Input.keysDown.Clear(); Input.axes = Vector2.zero;
        }
        static bool Live(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        // Box colliders overlap by their world boxes; each frame the pairs get Enter, Stay and Exit.
        static void Triggers()
        {
            // Unlike Unity, a pair needs no isTrigger flag and no Rigidbody; any two enabled
            // colliders of the same kind on different objects give trigger messages. A collider
            // that is not a box counts as a single point at its transform.
            var cols = Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.All())
                .Where(c => (c is Collider c3 && c3.enabled) || (c is Collider2D c2 && c2.enabled)).ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = 0; j < cols.Count; j++)
                    if (i != j && cols[i].gameObject != cols[j].gameObject && (cols[i] is Collider) == (cols[j] is Collider) && Overlap(cols[i], cols[j]))
                        now.Add((cols[i], cols[j]));
            string suffix(Component c) => c is Collider2D ? "2D" : "";
            foreach (var p in now)
                foreach (var b in p.Item1.gameObject.All().OfType<MonoBehaviour>().ToList())
                    if (!b.destroyed && b.awoken) Message(b, (touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter") + suffix(p.Item1), p.Item2);
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
                if (!p.Item1.destroyed)
                    foreach (var b in p.Item1.gameObject.All().OfType<MonoBehaviour>().ToList())
                        if (!b.destroyed && b.awoken) Message(b, "OnTriggerExit" + suffix(p.Item1), p.Item2);
            touching.Clear();
            touching.UnionWith(now);
        }
        static bool Overlap(Component a, Component b)
        {
            var (amin, amax) = Box(a); var (bmin, bmax) = Box(b);
            bool flat = a is Collider2D;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && (flat || (amin.z <= bmax.z && bmin.z <= amax.z));
        }
        static (Vector3, Vector3) Box(Component c)
        {
            var t = c.transform; var s = t.lossyScale;
            Vector3 size = c is BoxCollider b3 ? b3.size : c is BoxCollider2D b2 ? (Vector3)b2.size : Vector3.zero;
            Vector3 center = c is BoxCollider b3c ? b3c.center : c is BoxCollider2D b2c ? (Vector3)b2c.offset : Vector3.zero;
            var mid = t.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
            var half = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
            return (mid - half, mid + half);
        }

        // ---- scenes ----
        internal static AsyncOperation QueueLoad(string name, LoadSceneMode mode)
        {
            if (name == null || !builders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var op = new AsyncOperation();
            sceneOps.Add(() => { LoadNow(name, mode); op.isDone = true; op.progress = 1f; });
            return op;
        }
        internal static void LoadNow(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var s in scenes.ToList()) Unload(s);
                active = null;
            }
            var scene = new SceneData { name = name, buildIndex = buildOrder.IndexOf(name) };
            scenes.Add(scene);
            if (active == null) active = scene;
            var before = building;
            building = scene; deferring++;
            try { builders[name](); }
            finally { building = before; deferring--; }
            foreach (var g in scene.roots.ToList()) Refresh(g);
        }
        // The scene is the first of that name when the call is made, as Unity resolves it.
        internal static AsyncOperation QueueUnload(string name)
        {
            // The only loaded scene can be unloaded here, whereas Unity refuses to unload the last
            // loaded scene.
            var s = scenes.FirstOrDefault(x => x.name == name);
            if (s == null) { Debug.LogError("Scene to unload is invalid"); return null; }
            var op = new AsyncOperation();
            sceneOps.Add(() =>
            {
                Unload(s);
                op.isDone = true; op.progress = 1f;
            });
            return op;
        }
        static void Unload(SceneData s)
        {
            foreach (var g in s.roots.ToList()) DestroyNow(g);
            scenes.Remove(s);
            if (active == s) active = scenes.FirstOrDefault();
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original, Transform parent, bool worldStays, (Vector3, Quaternion)? at)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var rootGo = original as GameObject ?? (original as Component)?.gameObject;
            if (rootGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            bool assets = makingAssets;
            makingAssets = false; deferring++;
            GameObject clone;
            try
            {
                clone = CloneTree(rootGo, map);
                foreach (var pair in map.ToList()) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
                clone.name = rootGo.name + "(Clone)";
                if (parent != null) clone.trans.SetParent(parent, worldStays);
                if (at.HasValue) { clone.trans.position = at.Value.Item1; clone.trans.rotation = at.Value.Item2; }
            }
            finally { deferring--; makingAssets = assets; }
            Refresh(clone);
            return map[original];
        }
        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag };
            g.active = src.active;
            map[src] = g; map[src.trans] = g.trans;
            foreach (var c in src.components.Where(c => !c.destroyed))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                if (n is MonoBehaviour b) behaviours.Add(b);
                map[c] = n;
            }
            foreach (Transform child in src.trans)
            {
                var cg = CloneTree(child.gameObject, map);
                cg.trans.SetParent(g.trans, false);
            }
            return g;
        }

        static bool Serialized(FieldInfo f, bool engine) =>
            !f.IsStatic && !f.IsLiteral && !f.IsNotSerialized && (engine || (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));

        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f, t.Assembly == typeof(World).Assembly)) yield return f;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(src.GetType()))
            {
                if (Clone(f.GetValue(src), f.FieldType, map, out var v)) f.SetValue(dst, v);
            }
        }
        static bool Clone(object v, Type type, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            switch (v)
            {
                case null: return type.IsValueType == false;
                case Object o: result = map.TryGetValue(o, out var n) ? n : o; return true;
                case string _: return true;
                case UnityEventBase e: result = e.CloneFor(map); return true;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) if (Clone(a.GetValue(i), arr.GetType().GetElementType(), map, out var x)) arr.SetValue(x, i);
                    result = arr; return true;
            }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || (t.IsValueType && t.Assembly == typeof(World).Assembly)) return true;
            if (v is IList list && t.IsGenericType)
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var item in list) { Clone(item, t.GetGenericArguments()[0], map, out var x); l.Add(x); }
                result = l; return true;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType)
            {
                var copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map);
                result = copy; return true;
            }
            return false;
        }
    }

}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name => data?.name;
    }

    public static class SceneManager
    {
        public static Scene[] GetAllScenes() => World.scenes.Select(s => new Scene(s)).ToArray();
        static string NameOf(int index) => index >= 0 && index < World.buildOrder.Count ? World.buildOrder[index] : "#" + index;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => World.QueueLoad(sceneName, mode);
        /// <summary>
        /// A build index out of range becomes "#" and the number, which no builder has. The error
        /// is therefore logged by QueueLoad with the name-based message, not Unity's build-index
        /// message.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => World.QueueLoad(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName) => World.QueueLoad(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => World.QueueLoad(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => World.QueueLoad(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => World.QueueUnload(sceneName);
    }
}
