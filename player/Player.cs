// Does the engine player's part: starts a scene, runs frames, turns typed commands into clicks,
// typing, collisions and key presses, and prints what changed after each of them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
    static readonly string[] Touches = { "OnTriggerEnter", "OnTriggerExit", "OnCollisionStay", "OnCollisionExit" };
    readonly TextWriter output;
    Dictionary<GameObject, (string name, bool shown, string[] states)> before;

    public Player(string scene, TextWriter output)
    {
        this.output = output;
        Scenes.RegisterAll();
        PlayerLoop.Output = output;
        PlayerLoop.Start(scene);
        output.WriteLine($"scene {scene} loaded");
        Show(null);
        before = Snapshot();
    }

    public bool Running => !PlayerLoop.QuitRequested;

    public void Run(TextReader input)
    {
        string line;
        while (Running && (line = input.ReadLine()) != null) Do(line);
    }

    /// <summary>Carries out one command, runs a frame (or the frames of a wait) and prints what changed.</summary>
    public void Do(string line)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#")) return;
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(words[0].Length).Trim();
        int frames = 1;
        switch (words[0])
        {
            case "click": Click(rest); break;
            case "type": if (words.Length < 2) output.WriteLine("type OBJECT TEXT"); else Type(words[1], words.Length > 2 ? words[2] : ""); break;
            case "player": if (words.Length < 3) output.WriteLine("player MESSAGE OBJECT"); else Touch(words[1], words[2]); break;
            case "hold": Input.Hold(words.Length > 1 ? words[1] : "", words.Length > 2 ? ParseFloat(words[2]) : 1); break;
            case "release": Input.Release(words.Length > 1 ? words[1] : ""); break;
            case "wait": frames = (int)Math.Round(ParseFloat(rest) / PlayerLoop.FrameSeconds); break;
            case "show": Show(rest == "" ? null : rest); return;
            default: output.WriteLine("commands: click OBJECT.Method [ARG], type OBJECT TEXT, player MESSAGE OBJECT, hold NAME [VALUE], release NAME, wait SECONDS, show [OBJECT]"); return;
        }
        for (int i = 0; i < frames && Running; i++) PlayerLoop.RunFrame();
        PrintChanges();
        if (!Running) output.WriteLine("the game quit");
    }

    static float ParseFloat(string s) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;

    /// <summary>The object that `show` names so, or null.</summary>
    public GameObject Find(string name) => Names().FirstOrDefault(n => n.Value == name).Key;

    GameObject Get(string name)
    {
        var go = Find(name);
        if (go == null) output.WriteLine($"no object {name} in scene {SceneManager.current}");
        return go;
    }

    void Click(string rest)
    {
        string target = rest.Split(' ')[0], arg = rest.Substring(target.Length).Trim();
        int dot = target.LastIndexOf('.');
        var go = dot > 0 ? Get(target.Substring(0, dot)) : null;
        if (go == null) { if (dot <= 0) output.WriteLine("click OBJECT.Method [ARG]"); return; }
        string method = target.Substring(dot + 1);
        foreach (var script in go.Components.OfType<MonoBehaviour>())
        {
            var m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == "" ? 0 : 1));
            if (m == null) continue;
            object[] args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            PlayerLoop.Call(script, method, args);
            return;
        }
        output.WriteLine($"no public {method}{(arg == "" ? "()" : "(ARG)")} on {target.Substring(0, dot)}");
    }

    void Type(string name, string text)
    {
        var go = Get(name);
        if (go == null) return;
        var field = go.GetComponent<InputField>();
        var dropdown = go.GetComponent<Dropdown>();
        if (field != null) field.text = text;
        else if (dropdown != null && dropdown.options.Contains(text)) dropdown.captionText.text = text;
        else output.WriteLine(dropdown != null ? $"{name} has no option {text}" : $"{name} takes no typing");
    }

    void Touch(string message, string name)
    {
        var go = Get(name);
        var me = PlayerLoop.SceneObjects.FirstOrDefault(o => o.tag == "Player");
        if (go == null) return;
        if (!Touches.Contains(message)) { output.WriteLine("MESSAGE is one of " + string.Join(", ", Touches)); return; }
        if (me == null || !me.activeInHierarchy) { output.WriteLine("the player is not in play"); return; }
        var colliders = go.Components.OfType<Collider>().ToArray();
        if (colliders.Length > 0 && !colliders.Any(c => c.enabled)) { output.WriteLine($"{name}'s collider is off: nothing is touched"); return; }
        object arg = message.StartsWith("OnTrigger") ? me.GetComponent<Collider>() : new Collision(me);
        foreach (var script in go.Components.OfType<MonoBehaviour>().ToArray()) PlayerLoop.Call(script, message, arg);
    }

    // Unique names: the object's own, else its parent's and its own, else its own with #k.
    static Dictionary<GameObject, string> Names()
    {
        var names = new Dictionary<GameObject, string>();
        foreach (var group in PlayerLoop.SceneObjects.GroupBy(o => o.name))
        {
            var list = group.ToList();
            var withParent = list.Select(o => (o.transform.parent?.gameObject.name ?? "") + "/" + o.name).ToList();
            for (int i = 0; i < list.Count; i++)
                names[list[i]] = list.Count == 1 ? list[i].name
                    : withParent.Count(n => n == withParent[i]) == 1 ? withParent[i].TrimStart('/')
                    : list[i].name + "#" + (i + 1);
        }
        return names;
    }

    static string[] States(GameObject go) => go.Components.Select(c => c.ToString()).ToArray();

    static Dictionary<GameObject, (string, bool, string[])> Snapshot()
    {
        var names = Names();
        return PlayerLoop.SceneObjects.ToDictionary(o => o, o => (names[o], o.activeInHierarchy, States(o)));
    }

    void PrintChanges()
    {
        var now = Snapshot();
        if (before.Count > 0 && before.Keys.All(o => !o))
        {
            output.WriteLine($"scene {SceneManager.current} loaded");
            Show(null);
        }
        else
        {
            foreach (var (go, (name, shown, states)) in before)
            {
                if (!go) { output.WriteLine($"x {name} destroyed"); continue; }
                var (_, shownNow, statesNow) = now[go];
                if (shown != shownNow) output.WriteLine($"{(shownNow ? "+" : "-")} {name} {(shownNow ? "shown" : "hidden")}");
                for (int i = 0; i < statesNow.Length; i++)
                    if (i >= states.Length || states[i] != statesNow[i]) output.WriteLine($"  {name}: {statesNow[i]}");
            }
            foreach (var (go, (name, shown, states)) in now)
                if (!before.ContainsKey(go)) output.WriteLine($"new {name}{(shown ? "" : " (hidden)")}: {string.Join("; ", states)}");
        }
        before = now;
    }

    void Show(string name)
    {
        var names = Names();
        if (name == null)
        {
            void Print(GameObject go, int depth)
            {
                if (!go.activeInHierarchy) return;
                var seen = go.Components.Where(c => !(c is Transform) && !(c is MonoBehaviour)).Select(c => c.ToString());
                var scripts = go.Components.OfType<MonoBehaviour>().Select(c => c.GetType().Name).ToArray();
                output.WriteLine(new string(' ', 2 * depth) + names[go] + (scripts.Length > 0 ? " [" + string.Join(", ", scripts) + "]" : "")
                    + string.Concat(seen.Select(s => "  " + s)));
                foreach (var child in Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild)) Print(child.gameObject, depth + 1);
            }
            foreach (var root in PlayerLoop.SceneObjects.Where(o => o.transform.parent == null)) Print(root, 0);
            return;
        }
        var target = Get(name);
        if (target == null) return;
        output.WriteLine($"{name} ({(target.activeInHierarchy ? "shown" : "hidden")}, tag {target.tag})");
        foreach (var c in target.Components)
        {
            output.WriteLine("  " + c);
            if (!(c is MonoBehaviour)) continue;
            var type = c.GetType();
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && (f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
                    output.WriteLine($"    {(f.IsStatic ? type.Name + "." : "")}{f.Name} = {f.GetValue(f.IsStatic ? null : c)}");
            var clicks = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName && m.GetParameters().Length <= 1 && m.ReturnType == typeof(void))
                .Select(m => m.Name + (m.GetParameters().Length == 1 ? " " + m.GetParameters()[0].ParameterType.Name : ""));
            output.WriteLine("    click: " + string.Join(", ", clicks));
        }
        var kids = Enumerable.Range(0, target.transform.childCount).Select(i => names[target.transform.GetChild(i).gameObject]);
        if (target.transform.childCount > 0) output.WriteLine("  children: " + string.Join(", ", kids));
    }
}
