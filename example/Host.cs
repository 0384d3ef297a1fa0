/*
 * Drives the game from typed lines rather than a device. Start registers the scenes, loads scene 0
 * and steps frames of Frame seconds until level 1, the main menu, is loaded. Command picks a
 * helper by the first word and then steps one frame. Drag, pinch and wait step frames themselves
 * and return early; look and unknown words return without any step. The helpers set the stubbed
 * Input, wheel grounds and trigger or collision messages, or invoke methods by reflection, and
 * they find objects through Find, Live and Tagged.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the engine: starts the game and turns typed commands into what a player's
/// touches, keys and driving deliver in Unity.
/// </summary>
public static class Host
{
    public const float Frame = 1f / 60f;

    /// <summary>Loads scene 0 and runs frames until the main menu stands.</summary>
    public static void Start()
    {
        Scenes.Register();
        EngineHost.LoadScene(0);
        while (Application.loadedLevel != 1) EngineHost.Step(Frame);
        EngineHost.Step(Frame);
    }

    /// <summary>Any object of the loaded scene by name, active or not.</summary>
    public static GameObject Find(string name)
    {
        return EngineHost.Objects.FirstOrDefault(g => g.name == name);
    }

    /// <summary>The scene's live component of a type, an active one first.</summary>
    public static Component Live(string type)
    {
        // OrderBy is stable, so objects keep scene order within each group: the first active
        // object holding the type wins, and an inactive one is used only when no active object has
        // it.
        return EngineHost.Objects.OrderBy(g => g.activeInHierarchy ? 0 : 1)
            .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == type);
    }

    public static GameObject Player { get { return GameObject.FindGameObjectWithTag("Truck"); } }

    static Collider Tagged(string tag)
    {
        GameObject go = GameObject.FindGameObjectWithTag(tag);
        return go == null ? null : go.GetComponent<Collider>();
    }

    public static void Command(string line)
    {
        // Runs of spaces count as one, and rest rejoins the words with single spaces, so 'on  Main
        // Camera' looks for 'Main Camera'.
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string rest = string.Join(" ", w.Skip(1));
        switch (w[0])
        {
            // For 'call mainmenu.SetVolume 0.5', target is 'mainmenu.SetVolume' and the argument
            // is '0.5'; a line missing a word throws here, and Program.Main prints that as a bad
            // command.
            case "call": Call(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
            case "on": case "off": Find(rest).SetActive(w[0] == "on"); break;
            // The last word is the value and the words between are the name: 'slide VolumeSlider
            // 0.25' moves VolumeSlider to 0.25.
            case "slide": Slide(string.Join(" ", w.Skip(1).Take(w.Length - 2)), Num(w[w.Length - 1])); break;
            case "key": Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "drag": Drag(Num(w[1]), Num(w[2]), Num(w[3]), Num(w[4])); return;
            case "pinch": Pinch(Num(w[1]), Num(w[2])); return;
            case "wait": EngineHost.Run(Num(w[1]), Frame); return;
            case "park": Park(w.Skip(1).ToArray()); break;
            case "enter": Touch(w[1], "OnTriggerEnter", false); break;
            case "leave": Touch(w[1], "OnTriggerExit", false); break;
            case "hit": Touch(w[1], "OnCollisionEnter", true); break;
            case "gear": RCC_CarControllerV3.instance.direction = w[1] == "reverse" ? -1 : 1; break;
            case "look": Look(w.Length > 1 ? rest : null); return;
            default: Console.WriteLine("unknown command: " + w[0]); return;
        }
        EngineHost.Step(Frame);
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>A UI button's On Click entry: the method of the scene's live component, the argument parsed for its parameter.</summary>
    static void Call(string target, string arg)
    {
        string[] parts = target.Split('.');
        Component c = Live(parts[0]);
        // A method matches only on its name and its parameter count: zero parameters with no
        // argument, one with an argument. Among overloads with that count, the first one
        // reflection lists is used.
        MethodInfo m = c == null ? null : c.GetType().GetMethods().FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length == (arg == null ? 0 : 1));
        if (m == null) { Console.WriteLine("no " + target); return; }
        // Convert.ChangeType turns the text into the parameter type, such as '3' into int 3 for an
        // int parameter; a type it cannot convert to throws before the call.
        object[] args = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        try { m.Invoke(c, args); }
        catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
    }

    /// <summary>A finger moves the named slider: it takes the value within its range, then its On Value Changed entry runs.</summary>
    static void Slide(string name, float value)
    {
        Slider slider = Find(name).GetComponent<Slider>();
        slider.value = value;
        slider.onValueChanged.Invoke(slider.value);
    }

    static void Drag(float x1, float y1, float x2, float y2)
    {
        Input.mousePosition = new Vector3(x1, y1, 0);
        // The press and the first frame happen at the start point. The ten steps below then move
        // one tenth of the way each, so 'drag 0 0 100 0' visits x = 10, 20, … 100; a last frame
        // follows the release, twelve frames in all.
        Input.mouseHeld = Input.mousePressed = true;
        EngineHost.Step(Frame);
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, 0);
            EngineHost.Step(Frame);
        }
        Input.mouseHeld = false;
        EngineHost.Step(Frame);
    }

    static void Pinch(float from, float to)
    {
        for (int i = 1; i <= 10; i++)
        {
            // Two touches sit on y = 540, symmetric about x = 960 and now apart, and each delta is
            // half the change in spread. From 100 to 200, step 1 has before 100 and now 110:
            // touches at x 905 and 1015, deltas -5 and +5.
            float before = from + (to - from) * (i - 1) / 10, now = from + (to - from) * i / 10;
            Input.touches = new[]
            {
                new UnityEngine.Touch { position = new Vector2(960 - now / 2, 540), deltaPosition = new Vector2((before - now) / 2, 0) },
                new UnityEngine.Touch { position = new Vector2(960 + now / 2, 540), deltaPosition = new Vector2((now - before) / 2, 0) }
            };
            EngineHost.Step(Frame);
        }
        Input.touches = new UnityEngine.Touch[0];
        EngineHost.Step(Frame);
    }

    /// <summary>The player's wheels FL FR RL RR rest on the first active objects with these tags; none lifts them.</summary>
    static void Park(string[] tags)
    {
        // Wheels come in child order, FL FR RL RR as Scenes adds them. A wheel past the last tag
        // reuses the last one, so 'park a b' puts FL on a and FR, RL, RR on b; a tag with no
        // active object gives null.
        WheelCollider[] wheels = Player.transform.GetComponentsInChildren<WheelCollider>();
        for (int i = 0; i < wheels.Length; i++)
            wheels[i].ground = tags.Length == 0 ? null : Tagged(tags[Math.Min(i, tags.Length - 1)]);
    }

    /// <summary>The player's collider meets the first active object with the tag; the message goes to both.</summary>
    static void Touch(string tag, string message, bool collision)
    {
        Collider mine = Player.GetComponent<Collider>(), other = Tagged(tag);
        if (other == null) { Console.WriteLine("no active " + tag); return; }
        // The other object gets the player's collider and the player gets the other's, each
        // wrapped in a Collision for hits, matching the argument types of Unity's trigger and
        // collision messages.
        other.gameObject.SendMessage(message, collision ? (object)new Collision { collider = mine } : mine);
        Player.SendMessage(message, collision ? (object)new Collision { collider = other } : other);
    }

    public static void Look(string name)
    {
        if (name == null)
        {
            Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", gravity " + Physics.gravity + ", volume " + AudioListener.volume);
            Console.WriteLine("PlayerPrefs: " + PlayerPrefs.Describe());
            Console.WriteLine("RCC_Settings: accelerometer=" + RCC_Settings.instance.useAccelerometerForSteering + " steeringWheel=" + RCC_Settings.instance.useSteeringWheelForSteering);
            foreach (string drawn in GUI.drawn) Console.WriteLine("GUI " + drawn);
            return;
        }
        GameObject go = Find(name);
        if (go == null) { Console.WriteLine("no object " + name); return; }
        Console.WriteLine(go.name + " active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy + " tag=" + go.tag);
        foreach (Component c in go.GetComponents<Component>())
            Console.WriteLine("  " + c.GetType().Name + ":" + Values(c));
        foreach (Transform child in go.transform)
            Console.WriteLine("  child " + child.name + " active=" + child.gameObject.activeSelf);
    }

    static string Values(Component c)
    {
        Type[] plain = { typeof(string), typeof(Vector2), typeof(Vector3), typeof(Quaternion), typeof(Color), typeof(Bounds) };
        string text = "";
        foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
        {
            // Members declared on Object or Component, such as name and transform, are left out so
            // each line shows the component's own state.
            if (m.DeclaringType == typeof(UnityEngine.Object) || m.DeclaringType == typeof(Component)) continue;
            FieldInfo f = m as FieldInfo;
            PropertyInfo p = m as PropertyInfo;
            Type t = f != null ? f.FieldType : p != null && p.GetIndexParameters().Length == 0 ? p.PropertyType : null;
            // Only values that print on one line pass: primitives, enums, strings, the listed
            // Unity structs and dictionaries, the last printed as {key=value, key=value}.
            if (t == null || !(t.IsPrimitive || t.IsEnum || plain.Contains(t) || typeof(IDictionary).IsAssignableFrom(t))) continue;
            object v = f != null ? f.GetValue(c) : p.GetValue(c);
            IDictionary d = v as IDictionary;
            if (d != null) v = "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + "=" + d[k])) + "}";
            text += " " + m.Name + "=" + Convert.ToString(v, CultureInfo.InvariantCulture);
        }
        return text;
    }
}
