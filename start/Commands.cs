using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// The start's commands on the open activity, by object name, and what its screen shows. The tests
/// play the activities through them too.
/// </summary>
public static class Commands
{
    // The open activity's objects are those of every scene but the launcher's own, and those its
    // scripts make at run time in the launcher's active scene sc_MAS.
    static readonly string[] LauncherScenes = { "sc_Splash", "sc_Gestor", "sc_Biblioteca", "sc_MAS" };
    static bool Launcher(GameObject g) => LauncherScenes.Contains(Host.SceneOf(g)) && Host.Built(g);

    /// <summary>An active object by name (NAME#2 for the second of that name, or a path with /), the activity's first.</summary>
    public static GameObject Find(string name)
    {
        if (name.Contains('/')) return GameObject.Find(name);
        string[] parts = name.Split('#');
        int n = parts.Length > 1 && int.TryParse(parts[1], out int k) ? k : 1;
        return Named(parts[0]).ElementAtOrDefault(n - 1);
    }
    static IEnumerable<GameObject> Named(string name) => Host.Active().Where(g => g.name == name).OrderBy(g => Launcher(g) ? 1 : 0);

    // A point of the world as the screen prints it.
    static string At(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", p.x, p.y);

    // Where the object is on screen, through the activity's camera.
    static Vector3 ScreenPoint(GameObject g)
    {
        Camera camera = UnityEngine.Object.FindObjectOfType<MASCameraController>()?.GetComponent<Camera>() ?? Camera.main;
        Vector3 p = camera != null ? camera.WorldToScreenPoint(g.transform.position) : g.transform.position;
        return new Vector3(p.x, p.y, 0);
    }

    /// <summary>A button is clicked; any other object gets a mouse press and release.</summary>
    public static bool Click(string name)
    {
        GameObject g = Find(name);
        if (g == null) return false;
        if (g.GetComponent<Button>() != null) return Host.Click(g);
        Vector3 at = ScreenPoint(g);
        Host.MouseDown(g, at);
        Host.Step();
        Host.MouseUp(g, at);
        return true;
    }

    /// <summary>A mouse press on the object, a drag to the target's screen point, a short rest there
    /// with the button held (0.2 s, as a hand pauses) and a release.</summary>
    public static bool Drag(string name, string target)
    {
        GameObject g = Find(name), to = Find(target);
        if (g == null || to == null) return false;
        Vector3 from = ScreenPoint(g), end = ScreenPoint(to);
        Host.MouseDown(g, from);
        Host.Step();
        for (int i = 1; i <= 16; i++)
        {
            Host.MouseDrag(g, Vector3.Lerp(from, end, i / 10f));
            Host.Step();
        }
        Host.MouseUp(g, end);
        return true;
    }

    /// <summary>Types the text into an input field.</summary>
    public static bool Type(string name, string text)
    {
        GameObject g = Find(name);
        if (g?.GetComponent<InputField>() is InputField field) Host.Type(field, text);
        else if (g?.GetComponent<TMP_InputField>() is TMP_InputField tmp) Host.Type(tmp, text);
        else return false;
        return true;
    }

    /// <summary>Sets a slider's or a dropdown's value.</summary>
    public static bool Set(string name, string value)
    {
        GameObject g = Find(name);
        if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return false;
        if (g?.GetComponent<Slider>() is Slider slider) slider.value = v;
        else if (g?.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = (int)v;
        else if (g?.GetComponent<TMP_Dropdown>() is TMP_Dropdown tmp) tmp.value = (int)v;
        else return false;
        return true;
    }

    /// <summary>A key press, read in the next frame.</summary>
    public static bool Key(string name)
    {
        if (!Enum.TryParse(name, true, out KeyCode key)) return false;
        Host.KeyDown(key);
        return true;
    }

    /// <summary>The open activity's screen: its texts, pictures, animations, fields and what can be clicked.</summary>
    public static List<string> Screen()
    {
        var shown = Host.Active().Where(g => !Launcher(g)).ToList();
        // Each object as Find takes it: its name, with #N for the N-th of that name.
        var labels = new Dictionary<GameObject, string>();
        foreach (var same in Host.Active().OrderBy(g => Launcher(g) ? 1 : 0).GroupBy(g => g.name))
        {
            int i = 0;
            foreach (var g in same) labels[g] = ++i == 1 ? g.name : g.name + "#" + i;
        }
        string Label(GameObject g) => labels[g];
        // A picture by its sprite's name, or its texture's when the sprite has none.
        string Picture(Sprite s) => s == null ? "" : s.name != "" ? s.name : s.texture?.name ?? "";
        var lines = new List<string>();
        foreach (var g in shown)
        {
            if (g.GetComponent<Text>() is Text text && text.isActiveAndEnabled && text.text != "") lines.Add(Label(g) + ": " + text.text.Replace("\n", " "));
            if (g.GetComponent<TMP_Text>() is TMP_Text tmp && tmp.isActiveAndEnabled && tmp.text != "") lines.Add(Label(g) + ": " + tmp.text.Replace("\n", " "));
            if (g.GetComponent<Image>() is Image image && image.isActiveAndEnabled && Picture(image.overrideSprite) != "") lines.Add(Label(g) + " shows " + Picture(image.overrideSprite));
            if (g.GetComponent<RawImage>() is RawImage raw && raw.isActiveAndEnabled && raw.texture != null && raw.texture.name != "") lines.Add(Label(g) + " shows " + raw.texture.name);
            if (g.GetComponent<SpriteRenderer>() is SpriteRenderer renderer && renderer.enabled)
            {
                if (Picture(renderer.sprite) != "") lines.Add(Label(g) + " shows " + Picture(renderer.sprite) + " at " + At(g.transform.position));
                if (renderer.color != Color.white) lines.Add(Label(g) + " colored " + renderer.color);
            }
            if (g.GetComponent<LineRenderer>() is LineRenderer line && line.enabled && line.positionCount > 0)
                lines.Add(Label(g) + " draws " + string.Join(" ", Enumerable.Range(0, line.positionCount).Select(i => At(line.GetPosition(i)))));
            if (g.GetComponent<Image>() is Image fill && fill.isActiveAndEnabled && fill.fillAmount < 1) lines.Add(Label(g) + " filled " + Mathf.RoundToInt(fill.fillAmount * 100) + "%");
            if (g.GetComponent<Animator>() is Animator animator && animator.isActiveAndEnabled && animator.currentState != null)
                lines.Add(Label(g) + " plays " + animator.currentState + " at " + animator.GetCurrentAnimatorStateInfo(0).normalizedTime.ToString("0.00", CultureInfo.InvariantCulture));
            if (g.GetComponent<AudioSource>() is AudioSource sound && sound.isActiveAndEnabled && sound.isPlaying && sound.clip != null) lines.Add(Label(g) + " sounds " + sound.clip.name);
            if (g.GetComponent<InputField>() is InputField field && field.isActiveAndEnabled) lines.Add("input " + Label(g) + ": " + field.text);
            if (g.GetComponent<TMP_InputField>() is TMP_InputField input && input.isActiveAndEnabled) lines.Add("input " + Label(g) + ": " + input.text);
            if (g.GetComponent<Slider>() is Slider slider && slider.isActiveAndEnabled) lines.Add("slider " + Label(g) + ": " + slider.value + " (" + slider.minValue + " to " + slider.maxValue + ")");
            if (g.GetComponent<Dropdown>() is Dropdown dropdown && dropdown.isActiveAndEnabled)
                lines.Add("dropdown " + Label(g) + ": " + (dropdown.options.ElementAtOrDefault(dropdown.value)?.text ?? dropdown.value.ToString()));
            if (g.GetComponent<TMP_Dropdown>() is TMP_Dropdown tmpDropdown && tmpDropdown.isActiveAndEnabled)
                lines.Add("dropdown " + Label(g) + ": " + (tmpDropdown.options.ElementAtOrDefault(tmpDropdown.value)?.text ?? tmpDropdown.value.ToString()));
        }
        var buttons = shown.Where(g => g.GetComponent<Button>() is Button b && b.isActiveAndEnabled && b.interactable).Select(Label).ToList();
        if (buttons.Count > 0) lines.Add("buttons: " + string.Join(", ", buttons));
        var mouse = shown.Where(g => g.GetComponent<Collider>() is Collider c3 && c3.enabled || g.GetComponent<Collider2D>() is Collider2D c2 && c2.enabled)
            .Select(g => Label(g) + " at " + At(g.transform.position) + (g.transform.rotation == Quaternion.identity ? "" : " turned " + g.transform.eulerAngles)).ToList();
        if (mouse.Count > 0) lines.Add("objects: " + string.Join(", ", mouse));
        return lines;
    }
}
