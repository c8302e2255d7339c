// The scene table: what each scene holds, as the engine's scene files would. The slot values that the
// engine's inspector would hold are set here; every other slot of a script gets the object of that
// name below the script's object or made here, or else a new object of its own named after the slot.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

static class Scenes
{
    static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
    {
        ["Bienvenida"] = () => Add<Bienvenida>(Obj("Bienvenida")),
        ["Login"] = Login,
        ["Registrar"] = Registrar,
        ["Menu"] = Menu,
        ["Quiz"] = Quiz,
        ["GameOver"] = GameOver,
        ["Informe"] = Informe,
    };

    /// <summary>The grade whose students get self-efficacy support.</summary>
    public const string GradoAutoeficaz = "702";
    public static readonly string[] Grados = { "701", "702", "703" };
    /// <summary>Where the teacher's report posts its form: FORMULARIOS_URL, else the local form stand-in.</summary>
    public static string FormulariosUrl => Environment.GetEnvironmentVariable("FORMULARIOS_URL") ?? "http://127.0.0.1:5080/";

    public static IEnumerable<string> Names => table.Keys;
    public static bool Has(string scene) => table.ContainsKey(scene);

    public static void RegisterAll()
    {
        foreach (var (name, build) in table)
            SceneManager.Register(name, () =>
            {
                made.Clear();
                build();
                Wire();
            });
    }

    static readonly List<GameObject> made = new List<GameObject>();

    static GameObject Obj(string name, GameObject parent = null, bool shown = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            go.transform.position = parent.transform.position;
            go.transform.rotation = parent.transform.rotation;
        }
        go.SetActive(shown);
        made.Add(go);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() => go.GetComponent<T>() ?? go.AddComponent<T>();

    static Text Texto(string name, GameObject parent, string text = "")
    {
        var t = Add<Text>(Obj(name, parent));
        t.text = text;
        return t;
    }

    // Fills every empty slot of every script in the scene.
    static void Wire()
    {
        foreach (var go in PlayerLoop.SceneObjects.ToArray())
            foreach (var script in go.Components.OfType<MonoBehaviour>().ToArray())
                foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(script) == null
                        && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
                        f.SetValue(script, Slot(go, f.Name, f.FieldType));
    }

    static object Slot(GameObject owner, string name, Type type)
    {
        var target = Below(owner).FirstOrDefault(o => o.name == name) ?? made.FirstOrDefault(o => o.name == name);
        if (target == null)
        {
            target = Obj(name, owner);
            made.Remove(target);
        }
        if (type == typeof(GameObject)) return target;
        return target.Components.FirstOrDefault(type.IsInstanceOfType)
            ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(target, null);
    }

    static IEnumerable<GameObject> Below(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            var child = go.transform.GetChild(i).gameObject;
            yield return child;
            foreach (var below in Below(child)) yield return below;
        }
    }

    static void Login()
    {
        var login = Obj("Login");
        Add<Login>(login);
        Texto("textMensaje", login).gameObject.SetActive(false);
    }

    static void Registrar()
    {
        var registro = Obj("Registrarse");
        Add<Registrarse>(registro).GradoAutoeficaz = GradoAutoeficaz;
        var grado = Obj("grado", registro);
        var lista = Add<Dropdown>(grado);
        lista.options = Grados;
        lista.captionText = Texto("Label", grado, "GRADO");
        Texto("textMensaje", registro).gameObject.SetActive(false);
    }

    /// <summary>Levels (Progreso) and their hints (AndamiajeMenu) under keys 1 to 5, one a topic.</summary>
    public const int Niveles = 5;

    static void Menu()
    {
        var menu = Obj("Menu");
        Add<Menu>(menu);
        var vista = Obj("ViewMenu", menu);
        foreach (var panel in new[] { "panelPregunta1", "panelPregunta2", "PanelEmpezar" }) Obj(panel, menu, false);
        var notas = Obj("NotasQuiz", vista);
        Add<NotasQuiz>(notas);
        for (int i = 1; i <= 5; i++) Add<Button>(Obj("BotonEvaluacion" + i, notas));
        for (int key = 1; key <= Niveles; key++)
        {
            Add<Progreso>(Obj("Nivel" + key, vista)).key = key;
            var pista = Obj("AndamiajeNivel" + key, vista);
            Add<Animator>(pista);
            Add<AndamiajeMenu>(pista).key = key;
        }
    }

    static void Quiz()
    {
        var quiz = Obj("Quiz");
        Add<Quiz>(quiz);
        Obj("botonFinalizar", quiz, false);
    }

    static void GameOver()
    {
        var fin = Obj("GameOver");
        Add<GameOver>(fin);
        Texto("Mensaje", Obj("EspacioMensaje", fin));
    }

    static void Informe()
    {
        var canvas = Obj("Canvas", tag: "Canvas");
        Add<Compendio>(canvas);
        var formulario = Add<Formulario>(canvas);
        typeof(Formulario).GetField("BASE_URL", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(formulario, FormulariosUrl);
        Add<Text>(PlayerLoop.MakeAsset(Obj("ObjetoTexto")));
        var ver = PlayerLoop.MakeAsset(Obj("botonVer"));
        Add<VerProgreso>(ver);
        Add<Button>(ver);
        var contenido = Obj("content", Obj("PanelEstudiante", canvas));
        Add<RectTransform>(contenido);
        foreach (var columna in new[] { "PanelCod", "PanelEst", "PanelUsuario", "PanelContra", "PanelBoton" }) Obj(columna, contenido);
        var detalle = Obj("ContentDetalle", Obj("PanelDetalle", canvas));
        Add<RectTransform>(detalle);
        Add<GridLayoutGroup>(detalle);
        foreach (var (panel, titulo) in new[] { ("PanelTemas", "Temas"), ("PanelAutoeficacia", "Autoeficacia"), ("PanelQuices", "Quices"),
                     ("PanelEvaluaciones", "Evaluaciones"), ("PanelJuicios", "Juicios"), ("PanelComoSientes", "Cómo te sientes") })
        {
            var p = Obj(panel, detalle);
            Add<RectTransform>(p);
            Texto("Titulo", p, titulo);
        }
    }
}
