using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Unity's part: holds the two scenes, takes the player's clicks, waits, inputs and the physics'
/// reports as lines, and prints what the player would see.
/// </summary>
public static partial class Host
{
    const float FrameTime = 1f / 60;

    public static void Start(string prefsFile)
    {
        Engine.scenes[0] = MenuScene;
        Engine.scenes[1] = GroundScene;
        Engine.quit = false;
        Input.axes.Clear();
        Time.timeScale = 1;
        if (prefsFile != null) PlayerPrefs.Load(prefsFile);
        Engine.LoadScene(0);
        Engine.Frame(FrameTime);
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        string error = w[0] switch
        {
            "click" when w.Length == 2 => Click(w[1]),
            "type" when w.Length >= 2 => TypeText(w[1], string.Join(" ", w.Skip(2))),
            "wait" when w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s) => Wait(s),
            "event" when w.Length == 3 || w.Length == 4 => Send(w[1], w[2], w.Length == 4 ? Arg(w[3]) : null),
            "collide" when w.Length == 3 => Touch(w[1], w[2], false),
            "trigger" when w.Length == 3 => Touch(w[1], w[2], true),
            "axis" when w.Length == 3 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float v) => Step(() => Input.axes[w[1]] = v),
            "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode k) => Key(k),
            "mouse" when w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y) => Step(() => Input.mousePosition = new Vector3(x, y)),
            "screen" when w.Length == 1 => ShowScreen(),
            _ => "expected one of: click NAME | type NAME TEXT | wait SECONDS | event NAME METHOD [ARG] | collide NAME OTHER"
                + " | trigger NAME OTHER | axis NAME VALUE | key KEYCODE | mouse X Y | screen",
        };
        if (error != null) Engine.Out.WriteLine("? " + error);
        PlayerPrefs.Save();
        if (Engine.quit) Engine.Out.WriteLine("(the game quit)");
        return !Engine.quit;
    }

    static object Arg(string s)
    {
        if (int.TryParse(s, out int i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return s;
    }

    /// <summary>The newest object of that name, an active one first.</summary>
    static GameObject Find(string name)
    {
        List<GameObject> named = Engine.Objects.Where(go => go.name == name).ToList();
        return named.LastOrDefault(go => go.activeInHierarchy) ?? named.LastOrDefault();
    }

    static string Step(Action act)
    {
        act();
        Engine.Frame(FrameTime);
        return null;
    }

    static string Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.quit; i++) Engine.Frame(FrameTime);
        return null;
    }

    static string Click(string name)
    {
        GameObject go = Engine.Objects.LastOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null);
        if (go == null) return "no active button " + name;
        if (Cover(go) != null) return name + " is covered by " + Cover(go).name;
        return Step(go.GetComponent<Button>().onClick.Invoke);
    }

    /// <summary>An active lock over a button takes its clicks, as a raycast-blocking image would.</summary>
    static Transform Cover(GameObject button)
    {
        return Enumerable.Range(0, button.transform.childCount).Select(button.transform.GetChild)
            .FirstOrDefault(c => c.name.StartsWith("Lock") && c.gameObject.activeInHierarchy);
    }

    static string TypeText(string name, string text)
    {
        InputField field = Find(name)?.GetComponent<InputField>();
        if (field == null) return "no input field " + name;
        return Step(() => field.text = text);
    }

    static string Send(string name, string method, object arg)
    {
        GameObject go = Find(name);
        if (go == null) return "no object " + name;
        return Step(() => go.SendMessage(method, arg));
    }

    static string Touch(string name, string other, bool trigger)
    {
        GameObject a = Find(name), b = Find(other);
        if (a == null || b == null) return "no object " + (a == null ? name : other);
        GameObject off = new[] { a, b }.FirstOrDefault(go => !go.activeInHierarchy || go.GetComponent<Collider>()?.enabled == false);
        if (off != null) Engine.Out.WriteLine("(no contact: " + off.name + " has no active collider)");
        return Step(() => { if (off == null) Engine.Touch(a, b, trigger); });
    }

    static string Key(KeyCode key)
    {
        Input.keysDown.Add(key);
        Step(() => { });
        Input.keysDown.Clear();
        return null;
    }

    /// <summary>Each active panel (a child of the Canvas) with its texts, sliders, fill bars and buttons.</summary>
    static string ShowScreen()
    {
        TextWriter o = Engine.Out;
        o.WriteLine("scene " + Engine.sceneIndex + ", time scale " + Time.timeScale);
        GameObject canvas = Engine.Objects.First(go => go.name == "Canvas");
        foreach (Transform panel in Enumerable.Range(0, canvas.transform.childCount).Select(canvas.transform.GetChild))
        {
            if (!panel.gameObject.activeInHierarchy) continue;
            o.WriteLine("[" + panel.name + "]");
            List<string> buttons = new List<string>();
            foreach (GameObject go in Tree(panel.gameObject).Where(g => g.activeInHierarchy))
            {
                if (go.GetComponent<Text>() is Text t && t.text != "") o.WriteLine("  " + go.name + ": " + t.text);
                if (go.GetComponent<Slider>() is Slider s) o.WriteLine("  " + go.name + ": slider " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
                if (go.GetComponent<Image>() is Image i && i.fillAmount < 1) o.WriteLine("  " + go.name + ": fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                if (go.GetComponent<InputField>() is InputField f) o.WriteLine("  " + go.name + ": input \"" + f.text + "\"");
                if (go.GetComponent<Button>() != null) buttons.Add(go.name + (Cover(go) != null ? "(locked)" : ""));
            }
            if (buttons.Count > 0) o.WriteLine("  buttons: " + string.Join(" ", buttons));
        }
        Player batsman = UnityEngine.Object.FindObjectOfType<Player>();
        if (batsman != null) o.WriteLine("Batsman at " + batsman.transform.position);
        return null;
    }

    static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (GameObject g in Tree(go.transform.GetChild(i).gameObject)) yield return g;
    }

    // ----- scene building: what the editor's scene files hold -----

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static GameObject At(string name, float x, float y, float z, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Add<Text>(Obj(name, parent));
        t.text = text;
        return t;
    }

    /// <summary>A button with the calls the editor wires to it.</summary>
    static GameObject Btn(string name, GameObject parent, params UnityAction[] calls)
    {
        GameObject go = Obj(name, parent);
        Button b = Add<Button>(go);
        foreach (UnityAction call in calls) b.onClick.AddListener(call);
        return go;
    }

    /// <summary>A persistent call: the method by name on the target, with its argument.</summary>
    static UnityAction Call(Component target, string method, object arg = null) { return () => Engine.Call(target, method, arg); }

    static UnityAction Show(GameObject go, bool active) { return () => go.SetActive(active); }

    static readonly Type[] UiTypes = { typeof(Text), typeof(Slider), typeof(Image), typeof(InputField), typeof(Button) };

    /// <summary>
    /// Gives each object field of the script left unset its own blank object named after the
    /// field (UI ones under ui, others at the root), and empty arrays; script fields stay as set.
    /// </summary>
    static void Fill(MonoBehaviour script, GameObject ui)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(script) != null) continue;
            Type t = f.FieldType;
            if (t.IsArray) f.SetValue(script, Array.CreateInstance(t.GetElementType(), 0));
            else if (t == typeof(GameObject)) f.SetValue(script, Obj(f.Name));
            else if (t == typeof(Transform)) f.SetValue(script, Obj(f.Name).transform);
            else if (typeof(Component).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t))
            {
                GameObject go = Obj(f.Name, UiTypes.Contains(t) ? ui : null);
                f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null));
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t))
            {
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
                asset.name = f.Name;
                f.SetValue(script, asset);
            }
        }
    }
}
