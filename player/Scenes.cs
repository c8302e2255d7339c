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
    /// <summary>
    /// Maps each scene name to a builder. RegisterAll hands each builder to SceneManager, which
    /// runs it whenever that scene loads. P1, P2 and P3 are the same track with 4, 5 and 6 answer
    /// buttons.
    /// </summary>
    static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
    {
        ["Bienvenida"] = () => Add<Bienvenida>(Obj("Bienvenida")),
        ["Login"] = Login,
        ["Registrar"] = Registrar,
        ["Menu"] = Menu,
        ["Quiz"] = Quiz,
        ["GameOver"] = GameOver,
        ["Informe"] = Informe,
        ["P1"] = () => Pista(4),
        ["P2"] = () => Pista(5),
        ["P3"] = () => Pista(6),
        ["MundoMultiplos"] = MundoMultiplos,
        ["Done"] = Done,
    };

    /// <summary>The grade whose students get self-efficacy support.</summary>
    public const string GradoAutoeficaz = "702";
    /// <summary>
    /// The options of the grade dropdown in Registrar.
    /// </summary>
    public static readonly string[] Grados = { "701", "702", "703" };
    /// <summary>Where the teacher's report posts its form: FORMULARIOS_URL, else the local form stand-in.</summary>
    public static string FormulariosUrl => Environment.GetEnvironmentVariable("FORMULARIOS_URL") ?? "http://127.0.0.1:5080/";

    public static IEnumerable<string> Names => table.Keys;
    public static bool Has(string scene) => table.ContainsKey(scene);

    /// <summary>
    /// On each load, made is cleared, then the scene is built, then Wire runs. Wire must come last,
    /// because its lookups search the objects the builder made.
    /// </summary>
    public static void RegisterAll()
    {
        foreach (var (name, build) in table)
            SceneManager.Register(name, () =>
            {
                // Clearing made stops Slot from matching objects recorded during an earlier load.
                made.Clear();
                build();
                Wire();
            });
    }

    /// <summary>
    /// Objects that Obj created for the scene being loaded. Slot searches it by name when the
    /// script's own subtree has no match.
    /// </summary>
    static readonly List<GameObject> made = new List<GameObject>();

    /// <summary>
    /// A child starts at its parent's position and rotation. Shown is applied after parenting, and
    /// the tag defaults to "Untagged".
    /// </summary>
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

    /// <summary>
    /// Reuses a component of that type if the object already has one, so a second Add returns the
    /// first component.
    /// </summary>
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
        // Walks a copy of the scene objects, because Slot creates objects. Objects and scripts
        // created during Wire are not wired in turn.
        foreach (var go in PlayerLoop.SceneObjects.ToArray())
            foreach (var script in go.Components.OfType<MonoBehaviour>().ToArray())
                foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(script) == null
                        && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
                        f.SetValue(script, Slot(go, f.Name, f.FieldType));
    }

    static object Slot(GameObject owner, string name, Type type)
    {
        // The owner's descendants are searched depth first before anything else in made. For
        // example, a slot named textMensaje on the Login object would get the hidden textMensaje
        // child built in Login().
        var target = Below(owner).FirstOrDefault(o => o.name == name) ?? made.FirstOrDefault(o => o.name == name);
        if (target == null)
        {
            // With no match, a new child of the owner is named after the slot. Removing it from
            // made means another object's slot of the same name won't reach it through made,
            // though this owner's later slots still find it below.
            target = Obj(name, owner);
            made.Remove(target);
        }
        // A GameObject slot gets the object itself. Otherwise the object's first component of that
        // type is used, or one is added through AddComponent<T> called by reflection, since the
        // type is known only at run time.
        if (type == typeof(GameObject)) return target;
        return target.Components.FirstOrDefault(type.IsInstanceOfType)
            ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(target, null);
    }

    /// <summary>
    /// Yields every descendant in depth-first order, each parent before its children.
    /// </summary>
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
        // The message text starts hidden.
        Texto("textMensaje", login).gameObject.SetActive(false);
    }

    static void Registrar()
    {
        var registro = Obj("Registrarse");
        Add<Registrarse>(registro).GradoAutoeficaz = GradoAutoeficaz;
        var grado = Obj("grado", registro);
        var lista = Add<Dropdown>(grado);
        lista.options = Grados;
        // The caption starts as "GRADO". The `type` command replaces it only with one of Grados.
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
        // The question and start panels start hidden.
        foreach (var panel in new[] { "panelPregunta1", "panelPregunta2", "PanelEmpezar" }) Obj(panel, menu, false);
        var notas = Obj("NotasQuiz", vista);
        Add<NotasQuiz>(notas);
        for (int i = 1; i <= 5; i++) Add<Button>(Obj("BotonEvaluacion" + i, notas));
        // Each level key from 1 to Niveles gets a Progreso (NivelK) and an AndamiajeMenu with an
        // Animator (AndamiajeNivelK), both given the same key.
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
        // The finish button starts hidden.
        Obj("botonFinalizar", quiz, false);
        var problema = Obj("SV_Panel3", quiz);
        // Makes textA to textD under SV_Panel3.
        foreach (var letra in "ABCD") Texto("text" + letra, problema);
    }

    static void GameOver()
    {
        var fin = Obj("GameOver");
        Add<GameOver>(fin);
        Texto("Mensaje", Obj("EspacioMensaje", fin));
    }

    static void Informe()
    {
        // The report's root, tagged Canvas.
        var canvas = Obj("Canvas", tag: "Canvas");
        Add<Compendio>(canvas);
        var formulario = Add<Formulario>(canvas);
        // Sets Formulario's non-public instance field BASE_URL by reflection. Wire would not fill
        // it, because it only fills GameObject and Component slots.
        typeof(Formulario).GetField("BASE_URL", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(formulario, FormulariosUrl);
        // ObjetoTexto and botonVer pass through PlayerLoop.MakeAsset, but Obj has already recorded
        // them in made, so a slot named after either resolves to them.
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
        // Six detail panels, each with a RectTransform and a Titulo text holding its heading.
        foreach (var (panel, titulo) in new[] { ("PanelTemas", "Temas"), ("PanelAutoeficacia", "Autoeficacia"), ("PanelQuices", "Quices"),
                     ("PanelEvaluaciones", "Evaluaciones"), ("PanelJuicios", "Juicios"), ("PanelComoSientes", "Cómo te sientes") })
        {
            var p = Obj(panel, detalle);
            Add<RectTransform>(p);
            Texto("Titulo", p, titulo);
        }
    }

    /// <summary>Lives a race starts with (FinalDelJuegoCarros.vidasAux).</summary>
    public const int VidasCarrera = 4;
    /// <summary>Portals in a lap of a track; the last one is final.</summary>
    public const int Portales = 3;

    // A race track: totalOpciones answer buttons, a loop of portals, a fall zone and the car.
    static void Pista(int totalOpciones)
    {
        var canvas = Obj("Canvas", tag: "Canvas");
        // The music is playing from the start.
        Add<AudioSource>(canvas).Play();
        var ejercicios = Add<Ejercicios>(canvas);
        ejercicios.totalOpciones = totalOpciones;
        var fin = Add<FinalDelJuegoCarros>(canvas);
        fin.vidasAux = VidasCarrera;
        Add<MostrarMensaje>(canvas);
        // The message text starts hidden.
        Texto("Mensaje", canvas).gameObject.SetActive(false);
        var juego = Obj("PanelJuego", canvas);
        var textos = new List<Text>();
        // All six buttons and texts are made even when some are hidden, so the tuple below always
        // has six entries.
        foreach (var letra in "ABCDEF")
        {
            // Only the first totalOpciones buttons are shown. In P1 (4), BotonA to BotonD are
            // shown and BotonE and BotonF are hidden.
            var boton = Obj("Boton" + letra, juego, "ABCDEF".IndexOf(letra) < totalOpciones);
            Add<Image>(boton);
            textos.Add(Texto("text" + letra, boton));
        }
        (ejercicios.textA, ejercicios.textB, ejercicios.textC, ejercicios.textD, ejercicios.textE, ejercicios.textF) =
            (textos[0], textos[1], textos[2], textos[3], textos[4], textos[5]);
        var controles = Obj("Controles", canvas);
        Add<Canvas>(controles);
        Add<Scrollbar>(Obj("Direccion", controles));
        Botones(controles);
        Obj("PanelConfig", canvas, false);
        var continuar = Obj("PanelContinuar", canvas);
        // The continue texts are set here, so Wire leaves these slots as they are.
        fin.ProblemaContinuar = Texto("ProblemaContinuar", continuar);
        var opciones = Obj("SubPanelContinuar", continuar);
        (fin.textA, fin.textB, fin.textC, fin.textD) = (Texto("textA", opciones), Texto("textB", opciones), Texto("textC", opciones), Texto("textD", opciones));
        // The continue answer panel starts hidden.
        var respuesta = Obj("PanelBotonContinuar", continuar, false);
        fin.textContinuar = Texto("textContinuar", respuesta);
        Texto("Text", Obj("BotonContinuar", respuesta));
        Repaso(canvas);

        // Tagged Player, so the `player` command touches objects as the car.
        var carro = Obj("Carro", tag: "Player");
        Add<Rigidbody>(carro);
        Add<MeshCollider>(carro);
        // The respawn effect starts hidden.
        Obj("EfectoRenacer", Obj("Carroceria", carro), false);
        var rueda = Obj("Rueda", carro);
        Add<Rigidbody>(rueda);
        Add<ExampleWheelController>(rueda).acceleration = 10;
        Add<DriftCamera>(Obj("CamPrincipal"));

        var entradas = new Teletransportacion[Portales];
        var salidas = new GameObject[Portales];
        // For lap position i, Camino(i+1) sits at z = 200·i, and its PortalA takes that position
        // when made. The exit PortalB is a hidden root at z = 200·i + 100. For i = 1: Camino2 at
        // 200, PortalA2 (hidden) at 200, PortalB2 at 300.
        for (int i = 0; i < Portales; i++)
        {
            var camino = Obj("Camino" + (i + 1));
            Add<MeshCollider>(camino);
            camino.transform.position = new Vector3(0, 0, 200 * i);
            // Only the first entrance is shown at the start.
            var entrada = Obj("PortalA" + (i + 1), camino, i == 0);
            Add<AudioSource>(Obj("Sonido", entrada)).Play();
            entradas[i] = Add<Teletransportacion>(entrada);
            // With Portales = 3, only PortalA3 (i = 2) is final.
            entradas[i].final = i == Portales - 1;
            salidas[i] = Obj("PortalB" + (i + 1), null, false);
            salidas[i].transform.position = new Vector3(0, 0, 200 * i + 100);
        }
        Add<TeleAux>(salidas[0]);
        Add<TeleAux2>(salidas[1]);
        Add<TeleAux3>(salidas[Portales - 1]);
        // The links wrap around the loop. PortalA1 gets PortalB3 as its previous exit, PortalB1 as
        // its own exit and PortalA2 as its next entrance, and PortalA3's next entrance is
        // PortalA1.
        for (int i = 0; i < Portales; i++)
        {
            entradas[i].PortalB_Anterior = salidas[(i + Portales - 1) % Portales];
            entradas[i].PortalB = salidas[i].transform;
            entradas[i].PortalA_siguiente = entradas[(i + 1) % Portales].gameObject;
        }

        var caida = Obj("ZonaCaida");
        // Set after parenting, so it overrides the position copied from ZonaCaida.
        Obj("PuntoRenacer", caida, false).transform.position = new Vector3(0, 2, 0);
        Add<Renacer>(caida);
        Zona();
    }

    // The on-screen buttons (tagged Boton) that drive the input axes.
    static void Botones(GameObject panel)
    {
        // Left and right both drive the Horizontal axis, and accelerate and brake both drive
        // Vertical.
        foreach (var (nombre, eje) in new[] { ("BotonIzquierda", "Horizontal"), ("BotonDerecha", "Horizontal"), ("BotonAcelerar", "Vertical"), ("BotonFrenar", "Vertical") })
            Add<ButtonHandler>(Obj(nombre, panel, tag: "Boton")).Name = eje;
    }

    static void Repaso(GameObject canvas)
    {
        // The review panel starts hidden.
        Add<Repasar>(Obj("PanelRepasar", canvas, false));
        Add<AndamiajeJuego>(Obj("MensajeAndamiaje", canvas));
    }

    static void Zona()
    {
        var zona = Obj("ZonaSonido");
        Add<AudioSource>(zona);
        Add<ActivarSonido>(zona);
    }

    static void MundoMultiplos()
    {
        var canvas = Obj("Canvas", tag: "Canvas");
        Add<AudioSource>(canvas).Play();
        Add<FinalJuegoSoldier>(canvas);
        Add<MostrarMensaje>(canvas);
        Texto("Mensaje", canvas).gameObject.SetActive(false);
        var controles = Obj("PanelControles", canvas);
        Add<Canvas>(controles);
        Botones(controles);
        Obj("PanelConfig", canvas, false);
        Repaso(canvas);

        var camara = Obj("Camara");
        Add<Camara>(camara);
        Obj("cam1", camara);
        // Only cam1 starts shown.
        foreach (var oculto in new[] { "cam2", "cam3", "camFinal", "PanelPlayer" }) Obj(oculto, camara, false);
        Add<Canvas>(Obj("ControlPlayer", camara));
        // The player starts hidden, so `player` commands answer "not in play" until something
        // shows it.
        var jugador = Obj("Player", null, false, "Player");
        Add<Rigidbody>(jugador);
        Add<Collider>(jugador);

        var corredor1 = Obj("corredor1");
        Add<MeshCollider>(corredor1);
        Add<MultiplosDe7>(corredor1);
        // The door's Animator starts disabled.
        Add<Animator>(Obj("Puerta", corredor1)).enabled = false;
        // The portal starts hidden.
        Add<Portal>(Obj("Portal", corredor1, false));
        // Tiles Piso000 to Piso019. The same names recur under Laberinto (Piso000 to Piso065), so
        // Player lists them as corredor1/Piso000 and Laberinto/Piso000.
        for (int i = 0; i < 20; i++)
        {
            var piso = Obj($"Piso{i:000}", corredor1);
            Add<MultiplosDe7Hexagonos>(piso);
            Add<TextMesh>(Obj("Numero", piso));
        }
        Add<MeshCollider>(Obj("corredor2"));

        var laberinto = Obj("Laberinto");
        Add<LaberintoMultiplos>(laberinto);
        for (int i = 0; i < 66; i++)
        {
            var piso = Obj($"Piso{i:000}", laberinto);
            Add<MeshCollider>(piso);
            Add<TextMesh>(Obj("Numero", piso));
        }

        var anima = Obj("AnimaHexagonos");
        Add<AnimaHexagonosFlotantes>(anima);
        // Three groups of two: HFlotantes1 holds hexagons 1 and 2, HFlotantes2 holds 3 and 4,
        // HFlotantes3 holds 5 and 6. Each hexagon's hexagonos field gets its number.
        for (int g = 1; g <= 3; g++)
        {
            var grupo = Obj("HFlotantes" + g, anima);
            Add<Animator>(grupo);
            for (int i = 2 * g - 1; i <= 2 * g; i++)
            {
                var hexagono = Obj("HexagonoFlotante" + i, grupo);
                Add<MeshCollider>(hexagono);
                Add<HexagonosFlotantes>(hexagono).hexagonos = i;
                Add<TextMesh>(Obj("Numero", hexagono));
            }
        }
        var plataforma = Obj("PlataformaFlotante");
        Add<MeshCollider>(plataforma);
        Add<CollisionHexagono>(plataforma);
        var ultimo = Obj("UltimoHexagono");
        Add<MeshCollider>(ultimo);
        Add<UltimoHexagono>(ultimo);

        var vacio = Obj("Vacio");
        Add<Renacer2>(vacio);
        // Cube1 to Cube7, each with a hidden Bandera child.
        for (int i = 1; i <= 7; i++) Obj("Bandera", Obj("Cube" + i, vacio), false);
        Zona();
    }

    // The Done_ scripts: a ship that moves and fires, a tumbling rock and an enemy's weapon.
    static void Done()
    {
        var nave = Obj("Nave");
        Add<Rigidbody>(nave);
        Add<AudioSource>(nave);
        var control = Add<Done_PlayerController>(nave);
        (control.speed, control.tilt, control.fireRate) = (10, 4, 0.25f);
        // The ship's movement limits on x and z.
        control.boundary = new Done_Boundary { xMin = -6, xMax = 6, zMin = -4, zMax = 8 };
        // Fired shots come from this Disparo object, which moves at speed 20.
        control.shot = Disparo("Disparo", 20);
        // Set after parenting, so the spawn point sits at z = 1.25 instead of the ship's position.
        // Player lists it as Nave/shotSpawn, because Enemigo also has a shotSpawn.
        Obj("shotSpawn", nave).transform.position = new Vector3(0, 0, 1.25f);

        var roca = Obj("Asteroide");
        roca.transform.position = new Vector3(0, 0, 16);
        Add<Rigidbody>(roca);
        Add<Done_RandomRotator>(roca).tumble = 5;
        Add<Done_Mover>(roca).speed = -5;

        var enemigo = Obj("Enemigo");
        enemigo.transform.position = new Vector3(0, 0, 12);
        // Turned 180 degrees about y.
        enemigo.transform.rotation = Quaternion.Euler(0, 180, 0);
        Add<AudioSource>(enemigo);
        var arma = Add<Done_WeaponController>(enemigo);
        (arma.fireRate, arma.delay, arma.shot) = (1.5f, 0.5f, Disparo("DisparoEnemigo", 20));
        arma.shotSpawn = Obj("shotSpawn", enemigo).transform;
    }

    /// <summary>
    /// A shot object made through PlayerLoop.MakeAsset, with a Rigidbody and a Done_Mover set to
    /// the given speed.
    /// </summary>
    static GameObject Disparo(string name, float speed)
    {
        var disparo = PlayerLoop.MakeAsset(Obj(name));
        Add<Rigidbody>(disparo);
        Add<Done_Mover>(disparo).speed = speed;
        return disparo;
    }
}
