// Stand-in for the Unity engine, not Unity: the host side that does Unity's part for the tests and
// the start program (scenes, assets, serialized fields, frames, clicks, mouse, screen, data folder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class Host
    {
        public const float Frame = 1f / 30f;
        public static double VideoLength = 10;

        public static void Reset()
        {
            World.Reset();
            AssetBundle.UnloadAll();
            Time.now = Time.real = 0; Time.frameCount = 0; Time.deltaTime = 0; Time.timeScale = 1f;
            Screen.width = 1920; Screen.height = 1080; Screen.fullScreen = false;
            Application.dataPath = ""; Application.quitRequested = false;
            Input.mousePosition = Vector3.zero; Array.Clear(Input.held, 0, 3);
            Random.Seed(1);
            Debug.Messages.Clear();
            Selectable.selected = null;
        }

        // Scenes are not files here: a builder makes each scene's objects when it loads.
        public static void AddScene(string name, Action build) => World.builders[name] = build;
        public static void SetBuildOrder(params string[] names) { World.buildOrder.Clear(); World.buildOrder.AddRange(names); }
        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!World.builders.ContainsKey(name)) throw new ArgumentException("No scene " + name);
            World.LoadNow(name, mode);
        }
        public static string[] LoadedScenes => World.scenes.Select(s => s.name).ToArray();

        // Assets: what Resources.Load finds, and prefabs that live outside every scene.
        public static void AddResource(string path, Object asset) => Resources.assets[path] = asset;
        public static GameObject Prefab(Func<GameObject> build)
        {
            World.makingAssets = true;
            try { return build(); } finally { World.makingAssets = false; }
        }

        // Sets a serialized field as a scene file would, private [SerializeField] ones too.
        public static T Set<T>(T target, string field, object value) where T : class
        {
            var f = World.Fields(target.GetType()).FirstOrDefault(x => x.Name == field)
                ?? throw new ArgumentException(target.GetType().Name + " has no serialized field " + field);
            f.SetValue(target, Convert(value, f.FieldType));
            return target;
        }
        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            if (value is Component c && type == typeof(GameObject)) return c.gameObject;
            if (value is IEnumerable items && !(value is string))
            {
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var list = items.Cast<object>().Select(x => Convert(x, element)).ToList();
                if (type.IsArray) { var a = Array.CreateInstance(element, list.Count); for (int i = 0; i < list.Count; i++) a.SetValue(list[i], i); return a; }
                var l = (IList)Activator.CreateInstance(type);
                foreach (var x in list) l.Add(x);
                return l;
            }
            return System.Convert.ChangeType(value, type);
        }

        // Wires a button as a scene file would: the call is kept by target and method name.
        public static void OnClick(Button button, Object target, string method, object arg = null) => button.onClick.AddPersistentListener(target, method, arg);

        // What a state's clip does at a point of it (0 its start, 1 its end), as an animation event or
        // a curve that shows an object would: the call runs when the state passes that point.
        public static void ClipEvent(Animator animator, string state, float time, Action call) => animator.events.Add((state, time, call));

        // Frames: time moves only here.
        public static void Step(float dt = Frame) => World.Step(dt);
        public static void Run(float seconds, float dt = Frame)
        {
            for (double t = 0; t < seconds - 1e-6; t += dt) World.Step(dt);
        }

        public static bool Click(GameObject target) => Click(target.GetComponent<Button>());
        public static bool Click(Button button)
        {
            if (button == null || !button.isActiveAndEnabled || !button.interactable) return false;
            button.onClick.Invoke();
            return true;
        }
        public static void Type(InputField field, string text) { field.text = text; field.onEndEdit.Invoke(text); }
        public static void Type(TMPro.TMP_InputField field, string text) { field.text = text; field.onEndEdit.Invoke(text); }

        // The mouse: a press, drag and release on an object, with the screen position the scripts read.
        public static void MouseDown(GameObject target, Vector3 screen)
        {
            Input.mousePosition = screen; Input.held[0] = true; Input.down[0] = true;
            World.SendToAll(target, "OnMouseDown");
        }
        public static void MouseDrag(GameObject target, Vector3 screen)
        {
            Input.axes = new Vector2((screen.x - Input.mousePosition.x) / 20f, (screen.y - Input.mousePosition.y) / 20f);
            Input.mousePosition = screen;
            World.SendToAll(target, "OnMouseDrag");
        }
        public static void MouseUp(GameObject target, Vector3 screen)
        {
            Input.mousePosition = screen; Input.held[0] = false; Input.up[0] = true;
            World.SendToAll(target, "OnMouseUp");
            World.SendToAll(target, "OnMouseUpAsButton");
        }
        public static void KeyDown(KeyCode key) => Input.keysDown.Add(key);

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetDataPath(string folder) => Application.dataPath = folder;
        public static void Seed(int seed) => Random.Seed(seed);

        // What is on screen: every active object, scene by scene, in hierarchy order.
        public static IEnumerable<GameObject> Active() => World.Hierarchy().Where(g => g.activeInHierarchy);
        // The name of the scene an object belongs to ("DontDestroyOnLoad" for the objects kept across loads).
        public static string SceneOf(GameObject g) => g.transform.root.gameObject.scene?.name;
        // Whether the object's root was made by its scene's builder rather than by a script at run time.
        public static bool Built(GameObject g) => g.transform.root.gameObject.built;
    }
}
