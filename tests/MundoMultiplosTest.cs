// The divisibility world MundoMultiplos.
using System.Linq;
using UnityEngine;
using Xunit;

public class MundoMultiplosTest
{
    /// <summary>
    /// Each test starts from a newly registered student with the chosen grade, level and
    /// difficulty, and ends with the player placed in the world by Empezar.
    /// </summary>
    static Juego Mundo(string grado = "701", int nivel = 1, int dific = 1)
    {
        var j = Juego.Estudiante("Ana", grado);
        j.Do("click Nivel1.Indicar_Nivel", $"click Menu.MultiAnimaciones{nivel} {dific}");
        // Grade 702 turns on support. The world asks two questions before its scene loads, as the
        // support test below shows.
        if (grado == "702") j.Do("click Menu.ResponderPregunta1 3", "click Menu.ResponderPregunta2 4");
        j.Do("click Camara.Empezar");
        return j;
    }

    /// <summary>
    /// The 20 tiles of the first corridor are named with three-digit indices, for example Piso007.
    /// </summary>
    static int[] Pisos(Juego j) => Enumerable.Range(0, 20).Select(i => int.Parse(j.Texto($"corredor1/Piso{i:000}/Numero"))).ToArray();

    // Steps on every multiple of 7 of the first corridor.
    static void Multiplos(Juego j)
    {
        var pisos = Pisos(j);
        // Stepping on a tile is simulated by sending the player's OnTriggerEnter with that tile.
        foreach (int i in Enumerable.Range(0, 20).Where(i => pisos[i] % 7 == 0)) j.Do($"player OnTriggerEnter corredor1/Piso{i:000}");
    }

    /// <summary>
    /// The cases cover three levels. Level 1 uses the range 1 to 20 with only the second animator
    /// enabled, level 2 uses 20 to 50 with the first two, and level 3 uses 50 to 120 with all
    /// three.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 20, false, true, false)]
    [InlineData(2, 20, 50, true, true, false)]
    [InlineData(3, 50, 120, true, true, true)]
    public void Mundo_StartsAtEachLevel_WithItsRangeAndOnlyItsAnimations_AfterAHigherLevel(int nivel, int inf, int sup, bool a1, bool a2, bool a3)
    {
        var j = Juego.Estudiante("Ana", "701");
        // Level 3 is chosen first, so the lower level chosen next must replace its range and
        // animators, not keep them.
        j.Do("click Menu.MultiAnimaciones3 3", "click Canvas.Menu", $"click Menu.MultiAnimaciones{nivel} {nivel}");
        Assert.Equal(("MundoMultiplos", inf, sup), (Juego.Escena, Ejercicios.limInf, Ejercicios.limSup));
        Assert.Equal(new[] { a1, a2, a3 }, Enumerable.Range(1, 3).Select(g => j.Obj("HFlotantes" + g).GetComponent<Animator>().enabled));
    }

    [Fact]
    public void Mundo_WithSupport_AsksFirst_EmpezarSwapsToThePlayer_CambiarCamaraCycles()
    {
        var j = Juego.Estudiante("Ana", "702");
        j.Do("click Menu.MultiAnimaciones2 2", "click Menu.ResponderPregunta1 3");
        Assert.Equal("Menu", Juego.Escena);
        j.Do("click Menu.ResponderPregunta2 4");
        Assert.Equal("MundoMultiplos", Juego.Escena);
        // The second support answer, 3, is stored with the difficulty "Medio" of the chosen level
        // 2.
        Assert.Equal("(Criterios de Divisivilidad-Medio-MiJuicio: 3)\n", PlayerPrefs.GetString("Juicio-1001"));
        Assert.True(j.Visible("PanelInicial") && !j.Visible("Player") && !j.Obj("ControlPlayer").GetComponent<Canvas>().enabled);
        j.Do("click Camara.Empezar");
        Assert.True(j.Visible("PanelPlayer") && j.Visible("Player") && !j.Visible("PanelInicial") && !j.Visible("camFinal"));
        Assert.True(j.Obj("ControlPlayer").GetComponent<Canvas>().enabled);
        // Each click moves to the next camera, cam1 to cam2 to cam3 and back to cam1, with exactly
        // one visible each time.
        foreach (var cam in new[] { "cam2", "cam3", "cam1" })
        {
            j.Do("click Camara.CambiarCamara");
            Assert.Equal(new[] { cam }, new[] { "cam1", "cam2", "cam3" }.Where(j.Visible));
        }
    }

    [Fact]
    public void Multiplos_Of7_CountDownToThePortal_ANonMultipleDropsThePlayer()
    {
        var j = Mundo(dific: 2);
        var pisos = Pisos(j);
        Assert.Equal(15, pisos.Count(v => v % 7 == 0));
        // Integer division bounds each number to 140..356. For example, 356 / 7 is 50.
        Assert.All(pisos, v => Assert.InRange(v / 7, 20, 50));
        int otro = Enumerable.Range(0, 20).First(i => pisos[i] % 7 != 0);
        j.Do($"player OnTriggerEnter corredor1/Piso{otro:000}");
        // A wrong tile disappears and both corridor colliders turn off, so the player falls
        // through. They come back within 2 s.
        Assert.False(j.Hay($"corredor1/Piso{otro:000}"));
        Assert.False(j.Obj("corredor1").GetComponent<MeshCollider>().enabled || j.Obj("corredor2").GetComponent<MeshCollider>().enabled);
        j.Do("wait 2");
        Assert.True(j.Obj("corredor1").GetComponent<MeshCollider>().enabled && j.Obj("corredor2").GetComponent<MeshCollider>().enabled);
        // A fall into Vacio followed by the 3.1 s respawn leaves the corridors solid.
        j.Do("player OnTriggerEnter Vacio", "wait 3.1");
        Assert.True(j.Obj("corredor1").GetComponent<MeshCollider>().enabled && j.Obj("corredor2").GetComponent<MeshCollider>().enabled);

        var multiplos = Enumerable.Range(0, 20).Where(i => pisos[i] % 7 == 0).ToArray();
        // The portal stays hidden until the fifteenth multiple. The points are then the sum of the
        // stepped numbers, so tiles worth 140 and 147 add 287.
        foreach (int i in multiplos.Take(14)) j.Do($"player OnTriggerEnter corredor1/Piso{i:000}");
        Assert.False(j.Visible("Portal"));
        j.Do($"player OnTriggerEnter corredor1/Piso{multiplos[14]:000}");
        Assert.Equal($"{multiplos.Sum(i => pisos[i])} pts.", j.Texto("textPuntos"));
        Assert.True(j.Visible("Portal") && j.Obj("Puerta").GetComponent<Animator>().enabled);
        Assert.Equal("Ingresa al portal", j.Texto("textEnunciado"));
    }

    [Fact]
    public void Laberinto_HasAPathOfMultiplesOf3InStepsOf5Or6_StandingOnItLetsGoOfARiddenTile()
    {
        var j = Mundo();
        // A tile belongs to the path when its collider is enabled.
        var pisos = Enumerable.Range(0, 66).Select(i => j.Obj("Laberinto").transform.GetChild(i).gameObject).ToArray();
        var camino = Enumerable.Range(0, 66).Where(i => pisos[i].GetComponent<MeshCollider>().enabled).ToArray();
        Assert.InRange(camino[0], 0, 4);
        Assert.InRange(camino.Last(), 60, 65);
        // The path starts among the first five tiles and ends among the last six, and consecutive
        // path indices differ by 5 or 6. Exactly the tiles whose number is a multiple of 3 are on
        // it.
        Assert.All(camino.Zip(camino.Skip(1), (a, b) => b - a), paso => Assert.InRange(paso, 5, 6));
        for (int i = 0; i < 66; i++)
            Assert.Equal(camino.Contains(i), int.Parse(pisos[i].GetComponentInChildren<TextMesh>().text) % 3 == 0);

        // Touching the moving platform makes it the player's parent, so the player rides it.
        // Touching the maze clears the parent.
        j.Do("player OnCollisionStay PlataformaFlotante");
        Assert.Equal(j.Obj("PlataformaFlotante").transform, j.Obj("Player").transform.parent);
        j.Do("player OnCollisionStay Laberinto");
        Assert.Null(j.Obj("Player").transform.parent);
    }

    [Fact]
    public void Flotantes_SwitchBetweenASolidMultipleOf5AndANonMultiple_UntilThePlayerStandsOnOne()
    {
        var j = Mundo();
        var hexagonos = Enumerable.Range(1, 6).Select(i => "HexagonoFlotante" + i).ToArray();
        bool Firme(string h) => j.Obj(h).GetComponent<MeshCollider>().enabled;
        int Numero(string h) => int.Parse(j.Texto(h + "/Numero"));
        var antes = hexagonos.Select(Firme).ToArray();
        Assert.All(hexagonos, h => Assert.Equal(Firme(h), Numero(h) % 5 == 0));
        // At 4.8 s no hexagon has switched yet. By 9.1 s every one has flipped, and solidity still
        // matches divisibility by 5.
        j.Do("wait 4.8");
        Assert.Equal(antes, hexagonos.Select(Firme));
        j.Do("wait 4.3");
        Assert.Equal(antes.Select(f => !f), hexagonos.Select(Firme));
        Assert.All(hexagonos, h => Assert.Equal(Firme(h), Numero(h) % 5 == 0));

        string firme = hexagonos.First(Firme);
        int numero = Numero(firme);
        // Standing on a solid hexagon keeps its number and its solidity for 10 s, and parents the
        // player to it.
        j.Do($"player OnCollisionStay {firme}", "wait 10");
        Assert.Equal((numero, true), (Numero(firme), Firme(firme)));
        Assert.Equal(j.Obj(firme).transform, j.Obj("Player").transform.parent);
        j.Do("player OnCollisionExit UltimoHexagono");
        Assert.Null(j.Obj("Player").transform.parent);
    }

    [Fact]
    public void Caida_BringsThePlayerBackAtTheCheckpointWithALifeLess_WithNoLivesTheGameIsLost()
    {
        var j = Mundo("702");
        // A fall hides the player and moves it to Cube1's position. It reappears after the 3.1 s
        // wait.
        j.Do("player OnTriggerEnter Vacio");
        Assert.False(j.Visible("Player"));
        Assert.Equal(j.Obj("Cube1").transform.position, j.Obj("Player").transform.position);
        j.Do("wait 3.1");
        // With support, each respawn shows the hint and hides the controls until Entendido is
        // clicked.
        Assert.True(j.Visible("Player") && j.Visible("MensajeAndamiaje") && !j.Visible("PanelControles"));
        Assert.Equal("x3", j.Texto("textVidas"));
        j.Do("click MensajeAndamiaje.Entendido");
        Assert.True(j.Visible("PanelControles"));
        // The lives read x3 after the first fall, then x2, x1 and x0. One more fall loads GameOver
        // as a lost game.
        for (int vidas = 2; vidas >= 0; vidas--)
        {
            j.Do("player OnTriggerEnter Vacio", "wait 3.1", "click MensajeAndamiaje.Entendido");
            Assert.Equal("x" + vidas, j.Texto("textVidas"));
        }
        j.Do("player OnTriggerEnter Vacio");
        Assert.Equal(("GameOver", false), (Juego.Escena, GameOver.JuegoSuperado));
    }

    [Fact]
    public void Portal_ShowsTheLastCamera_AndASecondLaterTheGameIsWon_UnderTheRetoOfTheLevelChosen()
    {
        var j = Juego.Estudiante("Ana", "701");
        // Level 3 is opened and left, so the saved record must name Reto 1 of the level chosen
        // last.
        j.Do("click Menu.MultiAnimaciones3 3", "click Canvas.Menu", "click Menu.MultiAnimaciones1 1", "click Camara.Empezar");
        Multiplos(j);
        j.Do("player OnTriggerEnter Portal");
        Assert.True(j.Visible("camFinal") && !j.Visible("Player"));
        // GameOver loads between 0.9 and 1.1 s after the portal.
        j.Do("wait 0.9");
        Assert.Equal("MundoMultiplos", Juego.Escena);
        j.Do("wait 0.2");
        Assert.Equal(("GameOver", true), (Juego.Escena, GameOver.JuegoSuperado));
        // The record is read only after GameOver has had time to finish its count-up.
        j.Do("wait 30");
        Assert.StartsWith("(Criterios de Divisivilidad- Reto 1- Fácil- ", PlayerPrefs.GetString("Temas-1001"));
    }

    [Fact]
    public void Ajustes_PauseResumeMuteReviewAndLeave()
    {
        var j = Mundo();
        j.Do("click Canvas.Configuraciones");
        // Settings pause the game, with timeScale 0 and the controls canvas off. Vover restores
        // both and hides the panel.
        Assert.Equal((0f, false, true), (Time.timeScale, j.Obj("PanelControles").GetComponent<Canvas>().enabled, j.Visible("PanelConfig")));
        j.Do("click Canvas.Vover");
        Assert.Equal((1f, true, false), (Time.timeScale, j.Obj("PanelControles").GetComponent<Canvas>().enabled, j.Visible("PanelConfig")));
        j.Do("click Canvas.Silencio");
        Assert.False(j.Obj("Canvas").GetComponent<AudioSource>().enabled);
        j.Do("click Canvas.Repasar");
        // Repasar shows the review of multiples, not the addition one.
        Assert.True(j.Visible("PMultiplos") && !j.Visible("PAdicion"));
        j.Do("click Canvas.Menu");
        Assert.Equal("Menu", Juego.Escena);
        j.Do("click Menu.MultiAnimaciones1 1", "click Canvas.Salir");
        Assert.Equal("GameOver", Juego.Escena);
    }
}
