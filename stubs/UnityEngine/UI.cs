// Stand-in for the Unity engine, not Unity: events and the UI and text components the project's
// scripts use. Nothing is drawn; each component keeps its state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    /// <summary>
    /// Keeps the state of UnityEvents and of the UI and TextMeshPro widgets. Setting a Slider,
    /// Dropdown, TMP_Dropdown or TMP_InputField value fires its onValueChanged event only when the
    /// value changes, running persistent calls by reflection before runtime listeners.
    /// HorizontalLayoutGroup places its active children in LateUpdate.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        // Calls set up as a scene file would (target and method name), remapped by Instantiate.
        internal List<(Object target, string method, object arg)> persistent = new List<(Object, string, object)>();
        [NonSerialized] internal List<Delegate> runtime = new List<Delegate>();

        public void AddPersistentListener(Object target, string method, object arg = null) => persistent.Add((target, method, arg));

        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.persistent = persistent.Select(p => (map.TryGetValue(p.target, out var t) ? t : p.target, p.method, p.arg)).ToList();
            return copy;
        }
        protected void InvokeAll(object[] args)
        {
            foreach (var (target, method, arg) in persistent.ToList())
            {
                if (target == null) continue;
                var call = arg != null ? new[] { arg } : args;
                var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == call.Length);
                // A call set up without an argument runs a method that takes none.
                if (m == null && arg == null) { call = new object[0]; m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null); }
                if (m == null) { Debug.LogError("Missing method " + method + " on " + target); continue; }
                try { m.Invoke(target, call); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
            foreach (var d in runtime.ToList())
            {
                try { d.DynamicInvoke(args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => runtime.Add(call);
        public void RemoveListener(UnityAction call) => runtime.Remove(call);
        public void Invoke() => InvokeAll(new object[0]);
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => runtime.Add(call);
        public void RemoveListener(UnityAction<T0> call) => runtime.Remove(call);
        public void Invoke(T0 arg0) => InvokeAll(new object[] { arg0 });
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
    }
    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        // A property, as in Unity, so that a scene's event can set it.
        Sprite spriteValue;
        public Sprite sprite { get => spriteValue; set => spriteValue = value; }
        Sprite overrideSpriteValue;
        float fill = 1f;
        public Sprite overrideSprite { get => overrideSpriteValue != null ? overrideSpriteValue : sprite; set => overrideSpriteValue = value; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
    public class RawImage : MaskableGraphic { public Texture texture; }
    public class Text : MaskableGraphic { public string text = ""; public int fontSize = 14; }

    public struct SpriteState
    {
        public Sprite pressedSprite { get; set; }
        public Sprite selectedSprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
        public static Selectable selected { get; internal set; }
        public void Select() => selected = this;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0f, maxValue = 1f;
        float current;
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public class OptionData { public string text; public OptionData(string text) => this.text = text; }
        public List<OptionData> options = new List<OptionData>();
        int current;
        /// <summary>
        /// Any int is stored here, even past the end of options or with options empty, whereas
        /// Unity clamps the index into the options list.
        /// </summary>
        public int value { get => current; set { if (value == current) return; current = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        /// <summary>
        /// Setting text here is a plain field write and fires no event, whereas Unity's
        /// InputField.text setter raises onValueChanged.
        /// </summary>
        public string text = "";
    }

    public abstract class LayoutGroup : UIBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing; }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        // Lays its active children out in a row centred on it, each as wide as its rect, once they
        // or the spacing change (Unity rebuilds a layout marked dirty before drawing).
        [NonSerialized] List<Transform> laid = new List<Transform>();
        [NonSerialized] float laidSpacing;
        void LateUpdate()
        {
            var row = transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
            if (row.SequenceEqual(laid) && spacing == laidSpacing) return;
            laid = row;
            laidSpacing = spacing;
            float x = -(row.Sum(t => ((RectTransform)t).sizeDelta.x) + spacing * (row.Count - 1)) / 2;
            foreach (RectTransform t in row)
            {
                t.localPosition = new Vector3(x + t.sizeDelta.x / 2, 0, t.localPosition.z);
                x += t.sizeDelta.x + spacing;
            }
        }
    }
}

namespace TMPro
{
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class TMP_Text : MaskableGraphic
    {
        public string text = "";
        public float fontSize = 36f;
    }
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string current = "";
        public string text { get => current; set { if (value == current) return; current = value ?? ""; onValueChanged.Invoke(current); } }
    }

    public class TMP_Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public class OptionData { public string text; public OptionData(string text) => this.text = text; }
        public List<OptionData> options = new List<OptionData>();
        int current;
        /// <summary>
        /// As with Dropdown, the index is stored unclamped, whereas Unity clamps it into the
        /// options list.
        /// </summary>
        public int value { get => current; set { if (value == current) return; current = value; onValueChanged.Invoke(value); } }
    }
}
