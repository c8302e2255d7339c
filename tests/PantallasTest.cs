// The student's and the teacher's screens: welcome, registration, logins, menu, quiz, results, report.
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PantallasTest
{
    [Fact]
    public void Bienvenida_ShowsTheFirstPanel_ContinuarOnlyThatPanel_IrLoginLoadsLogin()
    {
        var j = new Juego("Bienvenida");
        Assert.True(j.Visible("Bienvenido1"));
        Assert.False(j.Visible("Bienvenido2"));
        // With the argument 4, only the fifth of the eight panels stays visible.
        j.Do("click Bienvenida.Continuar 4");
        for (int i = 1; i <= 8; i++) Assert.Equal(i == 5, j.Visible("Bienvenido" + i));
        j.Do("click Bienvenida.IrLogin");
        Assert.Equal("Login", Juego.Escena);
    }

    [Fact]
    public void Registro_StoresTheStudentAtTheFirstFreeCode_AndLoginLoadsFourSecondsLater()
    {
        var j = new Juego("Registrar");
        j.Registrar("Ana Ruiz", "ana", "c1", "c1", "701");
        Assert.Equal("El usuario ana se ha registrado con exito", j.Texto("textMensaje"));
        // The first student gets the code 1001. Grade 701 stores Autoeficacia 0, and grade 702
        // stores 1, as the second registration shows.
        Assert.Equal(("Ana Ruiz", "ana", 0), (PlayerPrefs.GetString("nombre1001"), PlayerPrefs.GetString("usuario1001"), PlayerPrefs.GetInt("Autoeficacia1001")));
        // The stored password must not contain the typed one.
        Assert.DoesNotContain("c1", PlayerPrefs.GetString("contra1001"));
        // Login loads between 3.9 and 4.1 s after the registration.
        j.Do("wait 3.9");
        Assert.Equal("Registrar", Juego.Escena);
        j.Do("wait 0.2");
        Assert.Equal("Login", Juego.Escena);

        j.Registrar("Beto", "beto", "c2", "c2", "702");
        Assert.Equal(("beto", 1), (PlayerPrefs.GetString("usuario1002"), PlayerPrefs.GetInt("Autoeficacia1002")));
    }

    /// <summary>
    /// Each case breaks one rule: the passwords differ, the name is empty, the user is empty, or
    /// the grade is null, in which case Registrar types no grade.
    /// </summary>
    [Theory]
    [InlineData("Ana", "ana", "c1", "c2", "701")]
    [InlineData("", "ana", "c1", "c1", "701")]
    [InlineData("Ana", "", "c1", "c1", "701")]
    [InlineData("Ana", "ana", "c1", "c1", null)]
    public void Registro_IsRefused_WithOtherPasswords_AnEmptyNameOrUser_OrNoGrade(string nombre, string usuario, string contra, string contra2, string grado)
    {
        var j = new Juego("Registrar");
        j.Registrar(nombre, usuario, contra, contra2, grado);
        Assert.Equal("Intentalo nuevamente", j.Texto("textMensaje"));
        // A refused registration stores nothing at the first code.
        Assert.Equal("", PlayerPrefs.GetString("contra1001"));
    }

    [Fact]
    public void Registro_OfTheSameUserAgain_IsRefused_VolverLoadsLogin()
    {
        var j = new Juego("Registrar");
        j.Registrar("Ana", "ana", "c1", "c1", "701");
        j.Do("wait 4");
        // A user name already taken is refused even with another name and password. No second code
        // is filled.
        j.Registrar("Ana", "ana", "c1", "c1", "701");
        Assert.Equal("Intentalo nuevamente", j.Texto("textMensaje"));
        j.Do("wait 4");
        j.Registrar("Ana Dos", "ana", "c2", "c2", "701");
        Assert.Equal("Intentalo nuevamente", j.Texto("textMensaje"));
        Assert.Equal("", PlayerPrefs.GetString("usuario1002"));
        j.Do("click Registrarse.Volver");
        Assert.Equal("Login", Juego.Escena);
    }

    [Fact]
    public void Estudiante_RegisteredEntersTheMenu_AnyoneElseSeesTheMessageForTwoSeconds_SalirQuits()
    {
        var j = Juego.Estudiante("Ana", "702");
        // Grade 702 logs in with Autoeficacia set, under the code 1001.
        Assert.Equal((1001, true), (Login.idest, Login.Autoeficacia));
        // A wrong password shows the message, which hides itself after 2 s.
        j.Do("click Menu.Salir", "type textUsuarioEst ana", "type textContraEst otra", "click Login.IngresarEstudiante");
        Assert.Equal("Login", Juego.Escena);
        Assert.Equal("El usuario no se encuentra registrado", j.Texto("textMensaje"));
        Assert.True(j.Visible("textMensaje"));
        j.Do("wait 2");
        Assert.False(j.Visible("textMensaje"));
        j.Do("click Login.Registrar");
        Assert.Equal("Registrar", Juego.Escena);
        j.Do("click Registrarse.Volver", "click Login.Salir");
        // Login.Salir stops the player, so Sigue turns false.
        Assert.False(j.Sigue);
    }

    [Fact]
    public void Docente_WithTheNameAndPasswordTheCodeHolds_LoadsInforme()
    {
        var j = new Juego("Login");
        // The teacher's login accepts only one name and password pair. Any other gets the same
        // message students see.
        j.Do("type textNombreDoc Tesis", "type textContraDoc otra", "click Login.IngresarDocente");
        Assert.Equal("El usuario no se encuentra registrado", j.Texto("textMensaje"));
        j.Do("type textContraDoc PASSWORD_PLACEHOLDER", "click Login.IngresarDocente");
        Assert.Equal("Informe", Juego.Escena);
    }

    [Fact]
    public void Menu_ShowsNamePointsLevelsByProgressTheNewestHintAndTheGrades()
    {
        var j = Juego.Estudiante("Ana", "701");
        Assert.Equal(("Ana", "0 pts"), (j.Texto("name"), j.Texto("Puntos")));
        Assert.True(j.Visible("Nivel1") && j.Visible("AndamiajeNivel1") && !j.Visible("Nivel2"));
        Assert.Equal("Para superar este reto, empieza seleccionando un nivel de dificultad", j.Texto("AndamiajeNivel1/textNivel"));
        // Entendido hides the level hint between 1.9 and 2.1 s later.
        j.Do("click AndamiajeNivel1.Entendido", "wait 1.9");
        Assert.True(j.Visible("AndamiajeNivel1"));
        j.Do("wait 0.2");
        Assert.False(j.Visible("AndamiajeNivel1"));

        // The seeded progress of 3 takes effect at the next login. That login shows levels 1 to 3
        // and only the hint of the newest level.
        PlayerPrefs.SetInt("Avance1001", 3);
        PlayerPrefs.SetInt("Puntos1001", 500);
        PlayerPrefs.SetInt("Quiz-Adición de Enteros-1001-Reto 2", 4);
        PlayerPrefs.SetInt("EvaFinal:División de Enteros1001", 1);
        j.Do("click Menu.Salir", "type textUsuarioEst ana", "type textContraEst clave", "click Login.IngresarEstudiante");
        Assert.Equal("500 pts", j.Texto("Puntos"));
        Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(k => j.Visible("Nivel" + k)));
        Assert.Equal(new[] { false, false, true, false, false }, Enumerable.Range(1, 5).Select(k => j.Visible("AndamiajeNivel" + k)));
        // F1 follows the current culture, so the score reads "4.0" or "4,0" depending on the
        // machine.
        Assert.Equal(4.ToString("F1"), j.Texto("T2Quiz2"));
        // An EvaFinal flag of 1 for division disables the fifth evaluation button, while the
        // second stays enabled.
        Assert.False(j.Obj("BotonEvaluacion5").GetComponent<Button>().interactable);
        Assert.True(j.Obj("BotonEvaluacion2").GetComponent<Button>().interactable);

        j.Do("click Nivel3.Indicar_Nivel", "click Menu.QuizTema3 2");
        // A topic 3 quiz at difficulty 2 sets level 3, Pista "Reto 2" and the subtraction topic
        // before Quiz loads.
        Assert.Equal(("Quiz", 3, "Reto 2", "Sustracción de Enteros"), (Juego.Escena, Progreso.Nivel, Menu.Pista, FinalDelJuegoCarros.Ctemas));
    }

    // Answers each question with the option that holds the right answer (correctas of them) or another.
    static void Responder(Juego j, System.Func<string, string[], int> correcta, int correctas)
    {
        // The first correctas questions are answered with the option k found by correcta, and the
        // rest with the next option, (k + 1) % 4. Unica has already checked that k is the only
        // right option. For example, with correctas 3, questions 4 and 5 are answered wrong.
        for (int n = 1; n <= 5; n++)
        {
            Assert.Equal("Pregunta #" + n, j.Texto("textEnunciado"));
            // The first four characters of each option label are dropped, leaving the option's
            // value.
            var opciones = "ABCD".Select(l => j.Texto("text" + l).Substring(4)).ToArray();
            Assert.Equal(4, opciones.Distinct().Count());
            int k = correcta(j.Texto("Pregunta"), opciones);
            j.Do($"click Quiz.SeleccionarOpcion{"ABCD"[n <= correctas ? k : (k + 1) % 4]}");
            string dicho = j.Texto("Pregunta");
            // Feedback counts as correct in either of its two forms.
            Assert.Equal(n <= correctas, dicho == "Correcto" || dicho.StartsWith("<color='#00FF00FF'>CORRECTO."));
            j.Do("click Quiz.Realizar_Pregunta_Autoeficacia");
        }
        Assert.True(j.Visible("botonFinalizar"));
    }

    [Fact]
    public void Quiz_WithSupport_AsksTheGoal_FiveDivisibilityQuestions_JudgesAndSaves()
    {
        var j = Juego.Estudiante("Ana", "702");
        // With support, the quiz first asks how the student expects to do. The goal of 3 and the
        // answer "Bien" are then saved.
        j.Do("click Nivel1.Indicar_Nivel", "click Menu.QuizTema1 1", "click Quiz.Realizar_Pregunta_Autoeficacia");
        Assert.Equal("¿Cómo crees que te irá en la evaluación?", j.Texto("Pregunta"));
        j.Do("click Quiz.Establecer_Meta 3", "click Quiz.Responder_Pregunta_Autoeficacia Bien");
        Assert.Equal("(Criterios de Divisivilidad-Reto 1-Bien)", PlayerPrefs.GetString("Autoeficacia-1001"));

        Responder(j, (pregunta, opciones) =>
        {
            // The first number of the question is the divisor. An option is right when all its
            // numbers divide by it, and marking options "1" or "0" lets Unica find the single
            // right one.
            int divisor = Juego.Numeros(pregunta)[0];
            return Juego.Unica(opciones.Select(o => Juego.Numeros(o).All(x => x % divisor == 0) ? 1 : 0).Select(x => x.ToString()).ToArray(), 1);
        }, 3);
        // Three right answers meet the goal of 3. The score, the record and the next progress
        // value of 2 are all saved.
        Assert.Equal("Aciertos:3\n <color='#00FF00FF'>Alcanzaste tu meta. Tú puedes con esto y más.</color>", j.Texto("Pregunta"));
        Assert.Equal(3, PlayerPrefs.GetInt("Quiz-Criterios de Divisivilidad-1001-Reto 1"));
        Assert.Equal("(Criterios de Divisivilidad-Reto 1-Nota: 3)", PlayerPrefs.GetString("Quiz-1001"));
        Assert.Equal(2, PlayerPrefs.GetInt("Avance1001"));
        j.Do("click Quiz.IrMenu");
        Assert.Equal(3.ToString("F1"), j.Texto("T1Quiz1"));
    }

    [Theory]
    [InlineData(2, "Adición de Enteros")]
    [InlineData(3, "Sustracción de Enteros")]
    [InlineData(4, "Multiplicación de Enteros")]
    [InlineData(5, "División de Enteros")]
    public void Quiz_OnEachTopic_HasExactlyOneRightOptionAQuestion(int tema, string nombre)
    {
        var j = Juego.Estudiante("Ana", "701");
        j.Do($"click Menu.QuizTema{tema} 1", "click Quiz.Realizar_Pregunta_Autoeficacia");
        // Aritmetica works out each answer from the question's numbers, so all five are right and
        // the score is 5.
        Responder(j, Juego.Aritmetica(tema), 5);
        Assert.Equal(5, PlayerPrefs.GetInt($"Quiz-{nombre}-1001-Reto 1"));
    }

    [Fact]
    public void Evaluacion_Final_IsSavedAndItsButtonIsDisabledAfterwards()
    {
        var j = Juego.Estudiante("Ana", "701");
        // The final evaluation is answered all wrong. It saves a mark of 0, sets the flag and
        // disables the division button.
        j.Do("click Menu.Evaluacion División de Enteros", "click Quiz.Realizar_Pregunta_Autoeficacia");
        Assert.Equal("evaluacion final", j.Texto("textTitle"));
        Responder(j, Juego.Aritmetica(5), 0);
        Assert.Equal("(División de Enteros-Evaluación Final-Nota: 0)", PlayerPrefs.GetString("Evaluacion-1001"));
        Assert.Equal(1, PlayerPrefs.GetInt("EvaFinal:División de Enteros1001"));
        j.Do("click Quiz.IrMenu");
        Assert.False(j.Obj("BotonEvaluacion5").GetComponent<Button>().interactable);
    }

    /// <summary>
    /// GameOver is loaded without a played game, so the static values it reads are set here
    /// directly.
    /// </summary>
    static void Partida(bool ganada, bool apoyo)
    {
        (Login.idest, Login.Autoeficacia, Menu.MetaJuicio, Menu.Pista, Progreso.Nivel) = (1001, apoyo, 3, "P2", 2);
        (GameOver.JuegoSuperado, GameOver.dificultad, FinalJuegoSoldier.nombreSoldier) = (ganada, "Medio", "");
        (FinalDelJuegoCarros.Nombre, FinalDelJuegoCarros.Ctemas, FinalDelJuegoCarros.Puntos, FinalDelJuegoCarros.vidas) = ("Ana", "Adición de Enteros", 120, 2);
    }

    [Fact]
    public void GameOver_AfterAWonGame_CountsUpTheBonusesAndSavesTheTotal_WithTheGoalMessage()
    {
        // The counted values fit 800 for "Medio", the 120 points and a bonus of 600, for a total
        // of 800 + 120 + 600 = 1520. That total is saved, and progress goes to 3.
        Partida(true, true);
        var j = new Juego("GameOver");
        Assert.Equal("Alcanzaste tu meta. Tú puedes con esto y más.", j.Texto("Mensaje"));
        // The exit button stays hidden until the count-up ends within the 12 s wait.
        Assert.False(j.Visible("BotonSalir"));
        j.Do("wait 12");
        Assert.Equal(new[] { "800", "120", "600", "1520" }, new[] { "textDificultad", "textPuntos", "textBono", "textTotal" }.Select(j.Texto));
        Assert.True(j.Visible("BotonSalir"));
        Assert.Equal((1520, 3), (PlayerPrefs.GetInt("Puntos1001"), PlayerPrefs.GetInt("Avance1001")));
        Assert.Equal("(Adición de Enteros - Reto 2 - Medio - 1520)", PlayerPrefs.GetString("Temas-1001"));
        j.Do("click GameOver.IrMenu");
        Assert.Equal("Menu", Juego.Escena);
    }

    [Fact]
    public void GameOver_AfterALostGame_KeepsOnlyItsPoints()
    {
        // A lost game without support hides the message and scores 0 for difficulty and bonus, so
        // the total equals the 120 points. Progress stays 0.
        Partida(false, false);
        var j = new Juego("GameOver");
        Assert.False(j.Visible("EspacioMensaje"));
        j.Do("wait 6");
        Assert.Equal(new[] { "0", "120", "0", "120" }, new[] { "textDificultad", "textPuntos", "textBono", "textTotal" }.Select(j.Texto));
        Assert.Equal((120, 0), (PlayerPrefs.GetInt("Puntos1001"), PlayerPrefs.GetInt("Avance1001")));
    }

    [Fact]
    public void Informe_ListsTheStudents_VerShowsOnesRecord_VerCompendioGoesBackAndClears()
    {
        var j = new Juego("Registrar");
        j.Registrar("Ana", "ana", "c1", "c1", "701");
        j.Do("wait 4");
        j.Registrar("Beto", "beto", "c2", "c2", "702");
        j.Do("wait 4");
        // Two parenthesized records for the second student become two rows shown without
        // parentheses.
        PlayerPrefs.SetString("Temas-1002", "(Adición de Enteros - Reto 1 - Fácil - 300)(División de Enteros - Reto 2 - Medio - 90)");
        PlayerPrefs.SetString("ComoSientes-1002", "(Adición-Fácil-Tesientes: 4)");
        j.Do("type textNombreDoc Tesis", "type textContraDoc PASSWORD_PLACEHOLDER", "click Login.IngresarDocente");
        Assert.Equal(2, j.Obj("PanelCod").transform.childCount);
        // Each panel holds one row per student, and the second row is the one with code 1002.
        Assert.Equal(new[] { "1002", "Beto", "beto", PlayerPrefs.GetString("contra1002") },
            new[] { "PanelCod", "PanelEst", "PanelUsuario", "PanelContra" }.Select(p => j.Texto(p + "/ObjetoTexto(Clone)#2")));

        // Ver on the second row shows that student's detail and hides the list.
        j.Do("click PanelBoton/botonVer(Clone)#2.Detalle_De_Estudiante");
        Assert.True(j.Visible("PanelDetalle") && !j.Visible("PanelEstudiante"));
        Assert.Equal(("Adición de Enteros - Reto 1 - Fácil - 300", "División de Enteros - Reto 2 - Medio - 90"),
            (j.Texto("PanelTemas/ObjetoTexto(Clone)"), j.Texto("PanelTemas/ObjetoTexto(Clone)#2")));
        Assert.Equal("Adición-Fácil-Tesientes: 4", j.Texto("PanelComoSientes/ObjetoTexto(Clone)"));

        // VerCompendio returns to the list, and EliminarHijos clears the detail rows, leaving one
        // child in PanelTemas.
        j.Do("click Canvas.VerCompendio", "click Canvas.EliminarHijos");
        Assert.True(j.Visible("PanelEstudiante") && !j.Visible("PanelDetalle"));
        Assert.Equal(1, j.Obj("PanelTemas").transform.childCount);
        j.Do("click Canvas.Salir");
        Assert.Equal("Login", Juego.Escena);
    }
}
