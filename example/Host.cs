/*
 * Runs the game from text commands in place of the Unity player. The constructor resets the
 * engine, opens the prefs file and registers the scene builders, and Start loads scene 0. After
 * that, each Execute call parses one command and acts on the live components by reflection. A path
 * such as Type.field.0.member starts at the first component whose class has that name, or at a
 * static member when none is live, and walks fields, properties, array indices and sibling
 * components. Click, trigger, collide and drag then advance one 1/60 s frame, and wait advances as
 * many frames as fit its seconds. Bad input and the listed reflection errors are printed rather
 * than thrown, so a run of commands keeps going.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads scene 0, runs frames of 1/60 s and carries out a player's commands.
/// </summary>
public sealed class Host
{
    /// <summary>
    /// One Engine.Step advances this much game time; Wait turns seconds into a whole number of
    /// these frames.
    /// </summary>
    const float Frame = 1f / 60f;
    /// <summary>
    /// Member uses these flags with DeclaredOnly on each class in turn, so private members of base
    /// classes are reached too.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// A new engine with the prefs read and the scenes registered.
    /// </summary>
    public Host(string prefsFile, string consentUrl, string adSelectorUrl, string connectivityUrl)
    {
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        // The URLs are only stored here; the scene 0 builder reads them when Start loads that
        // scene.
        Scenes.ConsentUrl = consentUrl;
        Scenes.AdSelectorUrl = adSelectorUrl;
        Scenes.ConnectivityUrl = connectivityUrl;
        Scenes.Register();
    }

    /// <summary>
    /// Loads scene 0 and runs it for 0.1 s.
    /// </summary>
    public void Start()
    {
        SceneManager.LoadScene(0);
        Wait(0.1f);
    }

    /// <summary>
    /// Carries out one command; false once the run is to end.
    /// </summary>
    public bool Execute(string line)
    {
        Console.WriteLine("> " + line);
        // Splits into at most three parts, and the third keeps its inner spaces. For example,
        // "type Name hello world" gives "type", "Name" and "hello world".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        try
        {
            // Missing words come through as null, and Need turns null into the "missing argument"
            // error.
            Run(words[0], words.Length > 1 ? words[1] : null, words.Length > 2 ? words[2] : null);
        }
        catch (HostError e)
        {
            Console.WriteLine(e.Message);
        }
        catch (Exception e) when (e is InvalidCastException || e is NullReferenceException || e is ArgumentException || e is TargetInvocationException)
        {
            Console.WriteLine("can't do that: " + (e.InnerException ?? e).Message);
        }
        // Ends the run after "quit", which Run itself ignores, or once a script has asked to quit.
        // Either ends the run even when the command failed.
        return words[0] != "quit" && !Engine.QuitRequested;
    }

    static void Run(string command, string target, string rest)
    {
        switch (command)
        {
            case "click":
                Click(Need(target), rest);
                break;
            case "type":
                ((InputField)Get(Need(target))).text = rest ?? string.Empty;
                break;
            case "trigger":
            case "collide":
                // Both commands share Hit. The command word picks the message, and the rest is the
                // other object's tag.
                Hit(command == "trigger", Script(Need(target)), Need(rest));
                break;
            case "drag":
                Engine.Drag((MonoBehaviour)Script(Need(target)), Number(Need(rest)));
                // One frame runs so the effect of the drag shows before the next command.
                Engine.Step(Frame);
                break;
            case "wait":
                Wait(Number(Need(target)));
                break;
            case "get":
                Console.WriteLine(Need(target) + " = " + Show(Get(target)));
                break;
            case "set":
                Set(Need(target), Need(rest));
                break;
            case "show":
                ShowScene();
                break;
            case "prefs":
                foreach (var p in PlayerPrefs.All())
                {
                    Console.WriteLine(p.Key + " = " + p.Value);
                }
                break;
            case "ads":
                // Any word other than "on" turns ads off.
                GoogleMobileAds.Api.AdServer.ServesAds = Need(target) == "on";
                break;
            case "quit":
                break;
            default:
                throw new HostError("unknown command: " + command);
        }
    }

    static void Wait(float seconds)
    {
        // The count is rounded to whole frames. For example, 0.1 s gives 6 frames, 0.02 s gives 1,
        // and 0.005 s gives none. The loop stops early if a script asks to quit.
        for (int i = 0; i < Math.Round(seconds / Frame) && !Engine.QuitRequested; i++)
        {
            Engine.Step(Frame);
        }
    }

    static void Click(string target, string arg)
    {
        string[] parts = target.Split('.');
        Component script = Script(parts[0]);
        // Only an exact "Type.Method" form finds a method. "Type" alone or "A.B.C" gives "no
        // method".
        MethodInfo method = parts.Length == 2 ? script.GetType().GetMethod(parts[1]) : null;
        if (method == null)
        {
            throw new HostError("no method " + target);
        }
        // Every parameter gets the same single argument converted to its own type. A method with
        // no parameters needs no argument, but any parameter makes the argument required.
        object[] args = method.GetParameters().Select(p => Convert(Need(arg), p.ParameterType)).ToArray();
        Engine.Send(script, parts[1], args);
        Engine.Step(Frame);
    }

    static void Hit(bool trigger, Component script, string tag)
    {
        // A throwaway object with the given name and tag stands in for the other party. It is
        // destroyed right after the message, before the frame runs.
        GameObject other = new GameObject(tag) { tag = tag };
        Collider collider = other.AddComponent<Collider>();
        // A trigger receives a bare Collider, and a collision receives a Collision wrapping the
        // object.
        Engine.Send(script, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)collider : new Collision(other));
        UnityEngine.Object.Destroy(other);
        Engine.Step(Frame);
    }

    static void ShowScene()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        // Lists each active object once, even when it holds several components.
        foreach (GameObject g in Engine.Components().Select(c => c.gameObject).Distinct().Where(g => g.activeInHierarchy))
        {
            // Text is preferred over InputField. Objects with neither are listed only when they
            // hold a button or a canvas.
            string text = g.GetComponent<Text>()?.text ?? g.GetComponent<InputField>()?.text;
            if (text != null)
            {
                // Newlines become " / " so each object stays on one line.
                Console.WriteLine("  " + g.name + ": " + text.Replace("\n", " / "));
            }
            else if (g.GetComponent<Button>() != null || g.GetComponent<Canvas>() != null)
            {
                Console.WriteLine("  " + g.name + (g.GetComponent<Button>() != null ? " (button)" : " (canvas)"));
            }
        }
    }

    /// <summary>
    /// Type.member[.member…]: fields (private ones too), properties, or a component of an object
    /// named by its type. A type with no live component gives its static members.
    /// </summary>
    static object Get(string path)
    {
        string[] parts = path.Split('.');
        // A one-part path is always treated as live, so Script reports a missing type. For
        // "Timer.time", any component named Timer, even an inactive one, makes it live. Otherwise
        // Static reads Timer.time and the walk skips both parts.
        bool live = parts.Length == 1 || Engine.Components().Any(c => c.GetType().Name == parts[0]);
        object value = live ? Script(parts[0]) : Static(parts[0], parts[1]);
        foreach (string member in parts.Skip(live ? 1 : 2))
        {
            value = Member(value, member, out _, out _);
        }
        return value;
    }

    static void Set(string path, string text)
    {
        // Everything before the last dot is resolved by Get. For example, "A.b.c" sets c on the
        // value of A.b.
        int dot = path.LastIndexOf('.');
        if (dot < 0)
        {
            throw new HostError("no member in " + path);
        }
        object owner = Get(path.Substring(0, dot));
        // The member is looked up again only to learn whether it is a field or a property; the
        // value read here is discarded. Array elements and sibling components leave both null, so
        // they can't be set.
        Member(owner, path.Substring(dot + 1), out FieldInfo field, out PropertyInfo property);
        if (field != null)
        {
            field.SetValue(owner, Convert(text, field.FieldType));
        }
        else if (property != null && property.CanWrite)
        {
            property.SetValue(owner, Convert(text, property.PropertyType));
        }
        else
        {
            throw new HostError(path + " can't be set");
        }
    }

    static object Member(object owner, string name, out FieldInfo field, out PropertyInfo property)
    {
        // A destroyed engine object counts as null here, as it does in the game's own null checks.
        if (owner == null || owner is UnityEngine.Object o && o == null)
        {
            throw new HostError("null before " + name);
        }
        field = null;
        property = null;
        // A numeric name indexes an array, as in "LevelSelection.button.3". An index out of range
        // falls through to the member lookup and ends in "no member".
        if (owner is Array items && int.TryParse(name, out int index) && index >= 0 && index < items.Length)
        {
            return items.GetValue(index);
        }
        // Each class is searched before its base class, and fields before properties at each
        // level. The first match stops the walk.
        for (Type t = owner.GetType(); t != null && field == null && property == null; t = t.BaseType)
        {
            field = t.GetField(name, Members | BindingFlags.DeclaredOnly);
            property = field == null ? t.GetProperty(name, Members | BindingFlags.DeclaredOnly) : null;
        }
        if (field != null)
        {
            return field.GetValue(owner);
        }
        if (property != null)
        {
            return property.GetValue(owner);
        }
        // As a last resort, a name is taken as a component type on the same object, as in
        // "Script.field.Rigidbody".
        if (owner is GameObject || owner is Component)
        {
            GameObject g = owner as GameObject ?? ((Component)owner).gameObject;
            Component c = Engine.Components().FirstOrDefault(k => k.gameObject == g && k.GetType().Name == name);
            if (c != null)
            {
                return c;
            }
        }
        throw new HostError("no member " + name + " on " + owner.GetType().Name);
    }

    static object Static(string typeName, string name)
    {
        // Only the assembly that defines MonoBehaviour is searched, and the first type with that
        // simple name wins.
        Type type = typeof(MonoBehaviour).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName) ?? throw new HostError("no live " + typeName);
        const BindingFlags statics = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
        FieldInfo field = type.GetField(name, statics);
        PropertyInfo property = type.GetProperty(name, statics);
        if (field == null && property == null)
        {
            throw new HostError("no live " + typeName + " and no static " + typeName + "." + name);
        }
        // A static field takes precedence over a static property with the same name.
        return field != null ? field.GetValue(null) : property.GetValue(null);
    }

    static Component Script(string typeName)
    {
        // An active component is preferred, but one on a hidden object is still found, so scripts
        // on closed panels stay reachable.
        return Engine.Components().FirstOrDefault(c => c.GetType().Name == typeName && c.gameObject.activeInHierarchy)
            ?? Engine.Components().FirstOrDefault(c => c.GetType().Name == typeName)
            ?? throw new HostError("no live " + typeName);
    }

    static object Convert(string text, Type type)
    {
        try
        {
            if (type == typeof(Vector3))
            {
                // The text must hold three comma-separated numbers, such as "1,2.5,0". Fewer
                // raises an index error, which becomes "not a Vector3".
                float[] v = text.Split(',').Select(Number).ToArray();
                return new Vector3(v[0], v[1], v[2]);
            }
            // Enums are parsed by name, and anything else by invariant culture, so "1.5" is read
            // as 1.5 for a float.
            return type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        catch (Exception e) when (!(e is HostError))
        {
            throw new HostError("not a " + type.Name + ": " + text);
        }
    }

    static float Number(string text)
    {
        if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
        {
            throw new HostError("not a number: " + text);
        }
        return f;
    }

    static string Show(object value)
    {
        if (value == null || value is UnityEngine.Object o && o == null)
        {
            return "null";
        }
        if (value is Array a)
        {
            // Array elements are shown recursively, so nested arrays print as nested brackets.
            return "[" + string.Join(", ", a.Cast<object>().Select(Show)) + "]";
        }
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static string Need(string word) => word ?? throw new HostError("missing argument");

    /// <summary>
    /// Messages of this type are printed as they are, without the "can't do that" prefix.
    /// </summary>
    sealed class HostError : Exception
    {
        public HostError(string message) : base(message)
        {
        }
    }
}
