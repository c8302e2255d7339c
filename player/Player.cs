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
    /// <summary>
    /// The messages the `player` command may send. Touch passes the player's Collider to the
    /// OnTrigger ones and a Collision made from the player to the OnCollision ones.
    /// </summary>
    static readonly string[] Touches = { "OnTriggerEnter", "OnTriggerExit", "OnCollisionStay", "OnCollisionExit" };
    readonly TextWriter output;
    /// <summary>
    /// The state as last printed, kept per scene object: its unique name, whether it is active in
    /// the hierarchy, and the ToString of each component in order. PrintChanges compares a fresh
    /// snapshot against it and then replaces it.
    /// </summary>
    Dictionary<GameObject, (string name, bool shown, string[] states)> before;
    /// <summary>
    /// Unique names from the latest Snapshot or Show. Print reads this map, so it must be refreshed
    /// before any Print call.
    /// </summary>
    Dictionary<GameObject, string> names;
    /// <summary>
    /// Objects that Print listed during the current PrintChanges. A new object that appeared under
    /// a newly shown parent is then not listed a second time as "new".
    /// </summary>
    readonly HashSet<GameObject> printed = new HashSet<GameObject>();

    /// <summary>
    /// Scenes must be registered before PlayerLoop.Start loads one. The first listing and snapshot
    /// are taken after loading, so the first command's changes are measured against the scene as it
    /// was loaded.
    /// </summary>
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
        // Stops at the end of input, or before reading the next line once the game has asked to
        // quit.
        string line;
        while (Running && (line = input.ReadLine()) != null) Do(line);
    }

    /// <summary>Carries out one command, runs a frame (or the frames of a wait) and prints what changed.</summary>
    public void Do(string line)
    {
        line = line.Trim();
        // Blank lines and lines starting with # run no frame and print nothing.
        if (line == "" || line.StartsWith("#")) return;
        // Splits into at most three words, so the third keeps its spaces. For example, "type
        // Nombre Ana María" gives words[2] = "Ana María".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // Everything after the command word. For example, "click Menu.Jugar 3" gives rest
        // "Menu.Jugar 3".
        string rest = line.Substring(words[0].Length).Trim();
        int frames = 1;
        switch (words[0])
        {
            case "click": Click(rest); break;
            case "type": if (words.Length < 2) output.WriteLine("type OBJECT TEXT"); else Type(words[1], words.Length > 2 ? words[2] : ""); break;
            case "player": if (words.Length < 3) output.WriteLine("player MESSAGE OBJECT"); else Touch(words[1], words[2]); break;
            case "hold": Input.Hold(words.Length > 1 ? words[1] : "", words.Length > 2 ? ParseFloat(words[2]) : 1); break;
            case "release": Input.Release(words.Length > 1 ? words[1] : ""); break;
            // Seconds are turned into a whole number of frames. If FrameSeconds were 0.02, "wait
            // 1.5" would run 75 frames. Text that doesn't parse gives 0, so no frame runs, but
            // changes are still printed.
            case "wait": frames = (int)Math.Round(ParseFloat(rest) / PlayerLoop.FrameSeconds); break;
            // `show` and the usage text return early: no frame runs and no changes are printed.
            case "show": Show(rest == "" ? null : rest); return;
            default: output.WriteLine("commands: click OBJECT.Method [ARG], type OBJECT TEXT, player MESSAGE OBJECT, hold NAME [VALUE], release NAME, wait SECONDS, show [OBJECT]"); return;
        }
        // Every other command runs its frames, stopping early if the game quits during them.
        for (int i = 0; i < frames && Running; i++) PlayerLoop.RunFrame();
        PrintChanges();
        if (!Running) output.WriteLine("the game quit");
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" always parses with a dot. Unparsable text gives 0.
    /// </summary>
    static float ParseFloat(string s) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;

    /// <summary>The object that `show` names so, or null.</summary>
    public GameObject Find(string name) => Names().FirstOrDefault(n => n.Value == name).Key;

    GameObject Get(string name)
    {
        var go = Find(name);
        if (go == null) output.WriteLine($"no object {name} in scene {SceneManager.current}");
        return go;
    }

    // OBJECT.Method, or OBJECT.Script.Method where two scripts of the object have that method.
    void Click(string rest)
    {
        // The target is the first space-separated token. Anything after it, trimmed, is the single
        // argument.
        string target = rest.Split(' ')[0], arg = rest.Substring(target.Length).Trim();
        string[] parts = target.Split('.');
        // First tries everything before the last dot as the object. If that fails, it tries
        // everything before the last two dots, with the middle part as a script. For example,
        // "Menu.Menu.Jugar" first looks for an object "Menu.Menu", then for object "Menu" and
        // script "Menu".
        var go = parts.Length > 1 ? Find(string.Join(".", parts[..^1])) : null;
        string script = null;
        if (go == null && parts.Length > 2)
        {
            go = Find(string.Join(".", parts[..^2]));
            script = parts[^2];
        }
        if (go == null) { output.WriteLine(parts.Length > 1 ? $"no object {parts[0]} in scene {SceneManager.current}" : "click OBJECT.Method [ARG]"); return; }
        string method = parts[^1];
        // For each script on the object (or only the named script), takes the first public method
        // with that name and with 0 parameters when there is no argument, or 1 when there is one.
        var found = go.Components.OfType<MonoBehaviour>()
            .Where(b => script == null || b.GetType().Name == script)
            .Select(b => (b, m: b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == "" ? 0 : 1))))
            .Where(x => x.m != null).ToArray();
        // No match and more than one match are both refused. Several matches print the script
        // names so the user can add OBJECT.Script.
        if (found.Length != 1)
        {
            output.WriteLine(found.Length == 0 ? $"no public {method}{(arg == "" ? "()" : "(ARG)")} there"
                : $"{method} is on {string.Join(" and ", found.Select(x => x.b.GetType().Name))}: click OBJECT.Script.{method}");
            return;
        }
        var (behaviour, m) = found[0];
        try
        {
            // The argument text is converted to the parameter's type with the invariant culture.
            // Text that doesn't parse as that type throws the FormatException reported below.
            object[] args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            PlayerLoop.Call(behaviour, method, args);
        }
        catch (FormatException) { output.WriteLine($"{method} takes a {m.GetParameters()[0].ParameterType.Name}"); }
    }

    /// <summary>
    /// An InputField takes any text. A Dropdown only takes one of its options, and only its caption
    /// text is set. Anything else is refused.
    /// </summary>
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
        // The first scene object tagged Player is the one that does the touching.
        var me = PlayerLoop.SceneObjects.FirstOrDefault(o => o.tag == "Player");
        if (go == null) return;
        // The checks run in this order: known message, player present and active, target shown,
        // and at least one enabled collider.
        if (!Touches.Contains(message)) { output.WriteLine("MESSAGE is one of " + string.Join(", ", Touches)); return; }
        if (me == null || !me.activeInHierarchy) { output.WriteLine("the player is not in play"); return; }
        if (!go.activeInHierarchy) { output.WriteLine($"{name} is hidden: nothing is touched"); return; }
        var colliders = go.Components.OfType<Collider>().ToArray();
        // An object with no colliders at all still gets the message. It is skipped only when it
        // has colliders and every one is disabled.
        if (colliders.Length > 0 && !colliders.Any(c => c.enabled)) { output.WriteLine($"{name}'s collider is off: nothing is touched"); return; }
        object arg = message.StartsWith("OnTrigger") ? me.GetComponent<Collider>() : new Collision(me);
        // Each script of the target is called with the message, over a copy of the component list
        // taken before the first call.
        foreach (var script in go.Components.OfType<MonoBehaviour>().ToArray()) PlayerLoop.Call(script, message, arg);
    }

    // Unique names: the object's own, else its parent's name, "/" and its own, else that with #k.
    static Dictionary<GameObject, string> Names()
    {
        var unique = new Dictionary<GameObject, string>();
        // How many scene objects share each plain name. Only names that occur more than once get
        // the parent prefix.
        var count = PlayerLoop.SceneObjects.GroupBy(o => o.name).ToDictionary(g => g.Key, g => g.Count());
        var taken = new Dictionary<string, int>();
        // Ordering by depth names each parent before its children, because a child's name is built
        // from unique[parent].
        foreach (var go in PlayerLoop.SceneObjects.OrderBy(Depth))
        {
            // For example, in MundoMultiplos "Piso000" exists under both corredor1 and Laberinto,
            // giving "corredor1/Piso000" and "Laberinto/Piso000", and their children become
            // "corredor1/Piso000/Numero". A "Numero" under the unique "HexagonoFlotante1" is just
            // "HexagonoFlotante1/Numero".
            string name = count[go.name] == 1 || go.transform.parent == null ? go.name : unique[go.transform.parent.gameObject] + "/" + go.name;
            taken[name] = taken.TryGetValue(name, out int k) ? k + 1 : 1;
            // Repeats of the same built name get "#2", "#3" and so on, in depth order. The first
            // keeps the plain name.
            unique[go] = taken[name] == 1 ? name : name + "#" + taken[name];
        }
        return unique;
    }

    /// <summary>
    /// 0 for a root, plus one for each parent above the object.
    /// </summary>
    static int Depth(GameObject go) => go.transform.parent == null ? 0 : 1 + Depth(go.transform.parent.gameObject);

    /// <summary>
    /// Entries keep component order. Moved compares entry 0 of a parent's old and new states.
    /// </summary>
    static string[] States(GameObject go) => go.Components.Select(c => c.ToString()).ToArray();

    Dictionary<GameObject, (string name, bool shown, string[] states)> Snapshot()
    {
        // Refreshes names along with the snapshot, so Print and the new snapshot agree.
        names = Names();
        return PlayerLoop.SceneObjects.ToDictionary(o => o, o => (names[o], o.activeInHierarchy, States(o)));
    }

    void PrintChanges()
    {
        var now = Snapshot();
        printed.Clear();
        // When every object of the last snapshot is destroyed (`!o` is true for a destroyed
        // object), a new scene is taken to be loaded and is listed whole instead of diffed.
        if (before.Count > 0 && before.Keys.All(o => !o))
        {
            output.WriteLine($"scene {SceneManager.current} loaded");
            Show(null);
        }
        else
        {
            foreach (var (go, (name, shown, states)) in before)
            {
                // A destroyed object is reported under its old name and skips the other checks.
                if (!go) { output.WriteLine($"x {name} destroyed"); continue; }
                var (_, shownNow, statesNow) = now[go];
                var parent = go.transform.parent?.gameObject;
                // True when the parent existed before and its own shown state changed too, so this
                // object's change came along with the parent's.
                bool withParent = parent != null && before.TryGetValue(parent, out var p) && p.shown != now[parent].shown;
                // When the shown state flips, only that is reported. The object's component
                // changes are not listed in the same step.
                if (shown != shownNow)
                {
                    // Only the topmost of what was shown or hidden is told of, with all it now shows.
                    if (!withParent && shownNow) Print(go, 0, "+ ", " shown");
                    if (!withParent && !shownNow) output.WriteLine($"- {name} hidden");
                    continue;
                }
                // A component is printed when its text differs from before at the same index, or
                // when it lies past the old count.
                for (int i = 0; i < statesNow.Length; i++)
                    if ((i >= states.Length || states[i] != statesNow[i]) && !(i == 0 && Moved(go.transform.parent, now)))
                        output.WriteLine($"  {name}: {statesNow[i]}");
            }
            // New objects are printed once with all their component texts, unless a shown ancestor
            // already printed them.
            foreach (var (go, (name, shown, states)) in now)
                if (!before.ContainsKey(go) && !printed.Contains(go)) output.WriteLine($"new {name}{(shown ? "" : " (hidden)")}: {string.Join("; ", states)}");
        }
        // The new snapshot becomes the baseline for the next command.
        before = now;
    }

    // What an object shows: its components but the transform and the scripts.
    static string Seen(GameObject go) =>
        string.Concat(go.Components.Where(c => !(c is Transform) && !(c is MonoBehaviour)).Select(c => "  " + c));

    // A child that only went along with its parent is not told of.
    bool Moved(Transform parent, Dictionary<GameObject, (string name, bool shown, string[] states)> now) =>
        parent != null && before.TryGetValue(parent.gameObject, out var was) && was.states[0] != now[parent.gameObject].states[0];

    // An object that is shown, with what it shows and its shown children below it.
    void Print(GameObject go, int depth, string mark = "", string said = "")
    {
        // A hidden object is skipped, and so is its whole subtree.
        if (!go.activeInHierarchy) return;
        printed.Add(go);
        var scripts = go.Components.OfType<MonoBehaviour>().Select(c => c.GetType().Name).ToArray();
        // Each depth level indents two more spaces. The mark and the word after the name are used
        // only for the top object of a PrintChanges report.
        output.WriteLine(new string(' ', 2 * depth) + mark + names[go] + said + (scripts.Length > 0 ? " [" + string.Join(", ", scripts) + "]" : "") + Seen(go));
        for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, depth + 1);
    }

    void Show(string name)
    {
        // Print reads names, so they are refreshed first.
        names = Names();
        if (name == null)
        {
            // Only roots are started here. Print walks down to their shown children.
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
            // Lists the fields the script's own type declares that are public or marked
            // SerializeField and are primitive or string. Static fields are prefixed with the type
            // name.
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && (f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
                    output.WriteLine($"    {(f.IsStatic ? type.Name + "." : "")}{f.Name} = {f.GetValue(f.IsStatic ? null : c)}");
            // Offers the public instance void methods the type declares itself with at most one
            // parameter, leaving out property accessors. Click itself also accepts methods outside
            // this list.
            var clicks = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName && m.GetParameters().Length <= 1 && m.ReturnType == typeof(void))
                .Select(m => m.Name + (m.GetParameters().Length == 1 ? " " + m.GetParameters()[0].ParameterType.Name : ""));
            output.WriteLine("    click: " + string.Join(", ", clicks));
        }
        // Children are listed by their unique names, hidden ones included.
        var kids = Enumerable.Range(0, target.transform.childCount).Select(i => names[target.transform.GetChild(i).gameObject]);
        if (target.transform.childCount > 0) output.WriteLine("  children: " + string.Join(", ", kids));
    }
}
