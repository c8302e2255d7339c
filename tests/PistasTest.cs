// The race tracks P1, P2 and P3.
using System;
using System.Data;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PistasTest
{
    /// <summary>
    /// Maps an option index to its letter. Index 0 to 5 must line up with textA..textF, the
    /// SeleccionarOpcion button names and the "A). " prefix of each option's text.
    /// </summary>
    const string Letras = "ABCDEF";

    // A student of the grade starts the race of the topic on the track from Menu and presses start.
    static Juego Carrera(string grado = "701", string boton = "P1Inter3", int tema = 1)
    {
        var j = Juego.Estudiante("Ana", grado);
        j.Do("click Nivel1.Indicar_Nivel", $"click Menu.{boton} {tema}");
        // With grade "702" the menu button opens two question panels, and the track loads only
        // once both are answered. Grade "701" goes straight on, as the first test shows.
        if (grado == "702") j.Do("click Menu.ResponderPregunta1 3", "click Menu.ResponderPregunta2 4");
        j.Do("click Canvas.Iniciarjuego");
        return j;
    }

    /// <summary>
    /// Evaluates the statement text as an arithmetic expression with DataTable.Compute. Adjacent
    /// bracketed operands get an explicit "*", so "(3)(-2)" becomes "(3)*(-2)" and yields -6.
    /// </summary>
    static int Valor(Juego j) =>
        Convert.ToInt32(new DataTable().Compute(j.Texto("textEnunciado").Replace(")(", ")*("), null));

    // The button that holds the exercise's result, which must be the only one; no two buttons show the same value.
    static int Correcta(Juego j)
    {
        var e = j.Obj("Canvas").GetComponent<Ejercicios>();
        var textos = new[] { e.textA, e.textB, e.textC, e.textD, e.textE, e.textF };
        // Substring(4) strips the four-character prefix such as "A). ". Counting distinct values
        // over the first totalOpciones buttons proves that no two shown options repeat a value.
        Assert.Equal(e.totalOpciones, textos.Take(e.totalOpciones).Select(t => t.text.Substring(4)).Distinct().Count());
        // Compares each full button text with the letter-prefixed computed result. Assert.Single
        // then requires exactly one matching button, and its index is returned.
        var buenas = Enumerable.Range(0, e.totalOpciones).Where(i => textos[i].text == $"{Letras[i]}). {Valor(j)}").ToArray();
        Assert.Single(buenas);
        return buenas[0];
    }

    static void Elegir(Juego j, int k) =>
        j.Do($"click Canvas.Ejercicios.SeleccionarOpcion{Letras[k]}", $"click Canvas.CambiarTexturas {k}");

    [Fact]
    public void Carrera_StartsFromMenu_AfterBothQuestionsWithSupport_AtOnceWithout_NotWithoutAName()
    {
        var j = Juego.Estudiante("Ana", "702");
        j.Do("click Menu.P2Inter2 3");
        Assert.True(j.Visible("panelPregunta1"));
        j.Do("click Menu.ResponderPregunta1 4");
        Assert.True(j.Visible("panelPregunta2") && !j.Visible("panelPregunta1"));
        Assert.Equal("Menu", Juego.Escena);
        j.Do("click Menu.ResponderPregunta2 2");
        // After both answers the scene becomes P2 with subtraction on and the range -50..50. The
        // two answers are stored as text under keys ending in "1001".
        Assert.Equal(("P2", true, -50, 50), (Juego.Escena, Ejercicios.Sustraccion, Ejercicios.limInf, Ejercicios.limSup));
        Assert.Equal("(Sustracción-Medio-MiJuicio: 4)\n", PlayerPrefs.GetString("Juicio-1001"));
        Assert.Equal("(Sustracción-Medio-Tesientes: 2)", PlayerPrefs.GetString("ComoSientes-1001"));

        j = Juego.Estudiante("Beto", "701");
        // An empty name keeps the menu scene. The same click works once the name is filled in
        // again.
        j.Obj("name").GetComponent<Text>().text = "";
        j.Do("click Menu.P3Inter1 7");
        Assert.Equal("Menu", Juego.Escena);
        j.Obj("name").GetComponent<Text>().text = "Beto";
        j.Do("click Menu.P3Inter1 7");
        Assert.Equal(("P3", true), (Juego.Escena, Ejercicios.Division));
    }

    [Theory]
    [InlineData("P1Inter1", 1)]
    [InlineData("P1Inter2", 2)]
    [InlineData("P2Inter3", 3)]
    [InlineData("P2Inter1", 4)]
    [InlineData("P3Inter2", 5)]
    [InlineData("P3Inter3", 6)]
    [InlineData("P3Inter1", 7)]
    public void Ejercicio_OfEachTopic_HasOperandsInTheRange_AndOneOptionWithItsResult(string boton, int tema)
    {
        var j = Carrera("701", boton, tema);
        for (int vez = 0; vez < 5; vez++)
        {
            Correcta(j);
            var operandos = Juego.Numeros(j.Texto("textEnunciado"));
            // Even topics below 7 show three operands and the rest two. For example, tema 2 gives
            // 3 and tema 7 gives 2.
            Assert.Equal(tema % 2 == 0 && tema < 7 ? 3 : 2, operandos.Length);
            // For division the first operand becomes the quotient before the range check. Only the
            // divisor and quotient are required to lie within limInf..limSup, not the dividend.
            if (tema == 7) operandos[0] /= operandos[1];
            Assert.All(operandos, x => Assert.InRange(x, Ejercicios.limInf, Ejercicios.limSup));
            j.Do("click Canvas.Ejercicios.Start");
        }
        // Operands of 0 leave fewer distinct results than six buttons: the buttons still differ.
        (Ejercicios.limInf, Ejercicios.limSup) = (-1, 1);
        for (int vez = 0; vez < 100; vez++)
        {
            Correcta(j);
            j.Do("click Canvas.Ejercicios.Start");
        }
    }

    [Fact]
    public void Portal_WithTheRightOption_AddsPointsAndMovesTheCar_WithAWrongOne_TheRoadGivesWayForASecond()
    {
        var j = Carrera();
        Assert.True(j.Obj("Controles").GetComponent<Canvas>().enabled);
        Assert.Equal("x4", j.Texto("numeroVidas"));
        // Points expected for the exercise are the sum of the absolute operands. For example,
        // "(3)+(-5)" is worth 8.
        int k = Correcta(j), puntos = Juego.Numeros(j.Texto("textEnunciado")).Sum(Math.Abs);
        Elegir(j, k);
        Assert.Equal(new Color(1, 0, 0), j.Obj("Boton" + Letras[k]).GetComponent<Image>().color);
        // Entering the portal with the right option moves the car to PortalB1, adds the points and
        // shows PortalA2 instead of PortalA1. It also clears RptaCorrecta.
        j.Do("player OnTriggerEnter PortalA1");
        Assert.Equal(j.Obj("PortalB1").transform.position, j.Obj("Carro").transform.position);
        Assert.Equal($"{puntos} pts.", j.Texto("textPuntos"));
        Assert.True(j.Visible("PortalA2") && !j.Visible("PortalA1"));
        Assert.False(Ejercicios.RptaCorrecta);

        // (k+1)%4 never equals k, since for k of 4 or 5 it falls below 4, so a wrong option is
        // always chosen.
        Elegir(j, (Correcta(j) + 1) % 4);
        j.Do("player OnTriggerEnter PortalA2");
        // A wrong option disables the road's collider for about one second. The car stays at
        // PortalB1 and the score is unchanged.
        Assert.False(j.Obj("Camino2").GetComponent<MeshCollider>().enabled);
        j.Do("wait 1");
        Assert.True(j.Obj("Camino2").GetComponent<MeshCollider>().enabled);
        Assert.Equal(j.Obj("PortalB1").transform.position, j.Obj("Carro").transform.position);
        Assert.Equal($"{puntos} pts.", j.Texto("textPuntos"));
    }

    [Fact]
    public void Vueltas_AreToldAtTheLastPortal_AndTheThirdEndsTheRaceWon()
    {
        var j = Carrera(boton: "P1Inter1");
        // Each lap crosses three portals. The message is read after the third portal of each lap.
        foreach (var dicho in new[] { "Quedan 2 vueltas", "ultima vuelta", "Final" })
        {
            for (int portal = 1; portal <= 3; portal++)
            {
                Elegir(j, Correcta(j));
                j.Do($"player OnTriggerEnter PortalA{portal}");
            }
            Assert.Equal(dicho, j.Texto("Mensaje"));
        }
        Assert.Equal("3/3", j.Texto("textVueltas"));
        // Between 2.9 s and 3.1 s after the last portal the scene switches to GameOver as won.
        j.Do("wait 2.9");
        Assert.Equal("P1", Juego.Escena);
        j.Do("wait 0.2");
        Assert.Equal(("GameOver", true), (Juego.Escena, GameOver.JuegoSuperado));
        // FinalDelJuegoCarros.Puntos is read right after the scene change. The expected stored
        // score adds it to the two fixed amounts in the assertion.
        int total = 200 + FinalDelJuegoCarros.Puntos + 1000;
        j.Do("wait 12");
        Assert.Equal($"(Adición de Enteros - Reto 1 - Fácil - {total})", PlayerPrefs.GetString("Temas-1001"));
    }

    /// <summary>
    /// Any one of these texts is accepted in the scaffolding message after a fall.
    /// </summary>
    static readonly string[] Motivadores = { "No desistas, la persevarancia dará sus frutos", "Estudiando y persistiendo, alcanzarás tus metas",
        "Este nivel es fácil si le dedicas el tiempo necesario", "Tu eres muy pil@, seguro entederás los temas de este nivel",
        "Recuerda que si estudias y persites, este nivel te será muy fácil", "La práctica hace al maestro, no te rindas",
        "recuerda tu meta, lo lograrás", "Vamos intentalo una vez más" };
    /// <summary>
    /// Any one of these texts is accepted after the Felicitar click.
    /// </summary>
    static readonly string[] Felicitaciones = { "Muy Bien, sigue así", "Eres muy bueno para esto, sigue así", "Felicitaciones, vas muy bien",
        "Eres un maestro en este tema", "Excelente, eres muy inteligente", "Continúa así, eres excelente en este tema", "Excelente, vas muy bien" };

    // Falls and waits until the car is back.
    static void Caer(Juego j)
    {
        // Nine seconds covers the respawn at about 4.5 s and the message appearing by 9 s. The
        // message is dismissed only when shown, so the controls canvas is enabled again.
        j.Do("player OnTriggerExit ZonaCaida", "wait 9");
        if (j.Visible("MensajeAndamiaje")) j.Do("click MensajeAndamiaje.Entendido");
    }

    [Fact]
    public void Caida_BringsTheCarBackWithALifeLess_AtNoLivesAWordProblemGivesOneBackOrEndsTheRace()
    {
        var j = Carrera("702");
        // Three seconds after leaving the fall zone the car is hidden. By 4.5 s it is back at
        // PuntoRenacer with one life fewer.
        j.Do("player OnTriggerExit ZonaCaida", "wait 3");
        Assert.False(j.Visible("Carro"));
        j.Do("wait 1.5");
        Assert.True(j.Visible("Carro"));
        Assert.Equal(j.Obj("PuntoRenacer").transform.position, j.Obj("Carro").transform.position);
        Assert.Equal("x3", j.Texto("numeroVidas"));
        j.Do("wait 4.5");
        Assert.True(j.Visible("MensajeAndamiaje"));
        Assert.Contains(j.Texto("textMensaje"), Motivadores);
        // While the scaffolding message is up, the controls canvas is disabled until Entendido is
        // clicked.
        Assert.False(j.Obj("Controles").GetComponent<Canvas>().enabled);
        j.Do("click MensajeAndamiaje.Entendido");
        Assert.True(j.Obj("Controles").GetComponent<Canvas>().enabled);
        j.Do("click MensajeAndamiaje.Felicitar");
        Assert.Contains(j.Texto("textMensaje"), Felicitaciones);

        // Three more falls take the lives from x3 to x0. The next fall opens PanelContinuar
        // instead of respawning.
        for (int i = 0; i < 3; i++) Caer(j);
        Assert.Equal("x0", j.Texto("numeroVidas"));
        j.Do("player OnTriggerExit ZonaCaida");
        Assert.True(j.Visible("PanelContinuar"));
        var opciones = "ABCD".Select(l => j.Texto("SubPanelContinuar/text" + l).Substring(4)).ToArray();
        // Aritmetica(2) is given the problem text and the four option values stripped of their
        // prefix, and returns the index of the right answer.
        int k = Juego.Aritmetica(2)(j.Texto("ProblemaContinuar"), opciones);
        j.Do($"click Canvas.FinalDelJuegoCarros.SeleccionarOpcion{"ABCD"[k]}");
        Assert.Equal(("Correcto", "Continuar"), (j.Texto("textContinuar"), j.Texto("Text")));
        j.Do("click Canvas.Continuar", "wait 9", "click MensajeAndamiaje.Entendido");
        Assert.True(j.Visible("Carro"));
        // A right answer lets the race go on in the same scene, still with x0 lives.
        Assert.Equal(("P1", "x0"), (Juego.Escena, j.Texto("numeroVidas")));

        j.Do("player OnTriggerExit ZonaCaida");
        opciones = "ABCD".Select(l => j.Texto("SubPanelContinuar/text" + l).Substring(4)).ToArray();
        k = Juego.Aritmetica(2)(j.Texto("ProblemaContinuar"), opciones);
        // (k+1)%4 always picks a wrong option. This turns the button into Finalizar and ends the
        // race as not won.
        j.Do($"click Canvas.FinalDelJuegoCarros.SeleccionarOpcion{"ABCD"[(k + 1) % 4]}");
        Assert.Equal(("Incorrecto", "Finalizar"), (j.Texto("textContinuar"), j.Texto("Text")));
        j.Do("click Canvas.Continuar");
        Assert.Equal(("GameOver", false), (Juego.Escena, GameOver.JuegoSuperado));
    }

    [Fact]
    public void Ajustes_PauseResumeMuteResetReviewAndLeave()
    {
        var j = Carrera();
        j.Do("click Canvas.Configuraciones");
        // Opening the settings pauses the game through Time.timeScale 0 and Vover resumes it.
        Assert.Equal((0f, true), (Time.timeScale, j.Visible("PanelConfig")));
        j.Do("click Canvas.Vover");
        Assert.Equal((1f, false), (Time.timeScale, j.Visible("PanelConfig")));
        j.Do("click Canvas.Configuraciones", "click Canvas.Silencio");
        // Silencio leaves the game running and disables the Canvas AudioSource. A second click
        // enables it again.
        Assert.Equal((1f, false), (Time.timeScale, j.Obj("Canvas").GetComponent<AudioSource>().enabled));
        j.Do("click Canvas.Silencio");
        Assert.True(j.Obj("Canvas").GetComponent<AudioSource>().enabled);

        var carro = j.Obj("Carro").transform;
        // The car is turned upside down so that Reset has to restore height 3 and an upright
        // rotation.
        carro.rotation = Quaternion.Euler(0, 0, 180);
        j.Do("click Canvas.Reset");
        float z = carro.rotation.eulerAngles.z;
        Assert.Equal(3f, carro.position.y, 3);
        // eulerAngles reports angles in 0..360, so upright can read just above 0 or just below
        // 360.
        Assert.True(z < 0.01f || z > 359.99f);

        j.Do("click Canvas.Repasar");
        Assert.True(j.Visible("PAdicion") && !j.Visible("PDivision"));
        // ActivarPanel 4 swaps the review panel from addition to division.
        j.Do("click PanelRepasar.ActivarPanel 4");
        Assert.True(j.Visible("PDivision") && !j.Visible("PAdicion"));
        j.Do("click PanelRepasar.CerrarRepaso");
        Assert.False(j.Visible("PanelRepasar"));

        // MostrarTexto keeps the message visible for between 2.9 s and 3.1 s.
        j.Do("click Canvas.MostrarTexto Hola", "wait 2.9");
        Assert.True(j.Visible("Mensaje"));
        j.Do("wait 0.2");
        Assert.False(j.Visible("Mensaje"));
        j.Do("click Canvas.FinalDelJuegoCarros.Menu");
        Assert.Equal("Menu", Juego.Escena);
        // Menu returns to the menu scene. Salir from a fresh race goes to GameOver.
        j.Do("click Menu.P1Inter1 1", "click Canvas.FinalDelJuegoCarros.Salir");
        Assert.Equal("GameOver", Juego.Escena);
    }

    [Fact]
    public void Rueda_SpinsWithTheArrows_ItsMotionAmountHeldWithinAQuarter_AndTheZonePlaysItsSound()
    {
        var j = Carrera();
        var rueda = j.Obj("Rueda").GetComponent<Rigidbody>();
        j.Do("hold UpArrow", "wait 1");
        // One second of UpArrow drives the wheel's angular velocity to about -10 on x.
        Assert.InRange(rueda.angularVelocity.x, -10.5f, -9.5f);
        // After one second the motion amount is near 0.1. The regex accepts a value starting with
        // either 0.09 or 0.1.
        Assert.Matches(@"_MotionAmount=0\.(09|1)", j.Obj("motionVectorRenderer").GetComponent<Renderer>().material.ToString());
        j.Do("wait 2");
        // By three seconds the motion amount holds at 0.25, and reversing drives it to -0.25.
        Assert.EndsWith("_MotionAmount=0.25", j.Obj("motionVectorRenderer").GetComponent<Renderer>().material.ToString());
        j.Do("release UpArrow", "hold DownArrow", "wait 6");
        // DownArrow turns the wheel the other way, past 29 on x after six seconds.
        Assert.True(rueda.angularVelocity.x > 29);
        Assert.EndsWith("_MotionAmount=-0.25", j.Obj("motionVectorRenderer").GetComponent<Renderer>().material.ToString());

        j.Do("player OnTriggerEnter ZonaSonido");
        // The zone's AudioSource plays only while the car is inside the zone.
        Assert.True(j.Obj("ZonaSonido").GetComponent<AudioSource>().isPlaying);
        j.Do("player OnTriggerExit ZonaSonido");
        Assert.False(j.Obj("ZonaSonido").GetComponent<AudioSource>().isPlaying);
    }
}
