/*
 * Runs the main menu. Start shows the logged-in student's stored points and name and resets the
 * static state shared with the game scenes. Each button handler fills static fields on Ejercicios,
 * GameOver, FinalDelJuegoCarros, FinalJuegoSoldier and AnimaHexagonosFlotantes, then loads a scene
 * that reads them. Which game a run belongs to is marked by which of FinalDelJuegoCarros.Nombre
 * and FinalJuegoSoldier.nombreSoldier is non-empty. When Login.Autoeficacia is true, a coroutine
 * first shows two question panels that must be answered in order: ResponderPregunta1, then
 * ResponderPregunta2. The second answer sets continuar, which lets the coroutine load the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Menu : MonoBehaviour
{
	/// <summary>
	/// Static copy of habilitarTodo, assigned in Start so other scripts can read it without a
	/// reference to this Menu.
	/// </summary>
	public static bool Habilitar_todo;//Habilitar animaciones para ver
	public bool habilitarTodo;//Para activar que se puedan ver todas las animaciones globales
	public Text Puntos;
	public Text name;
	public GameObject ViewMenu;
	/// <summary>
	/// In the track modes this holds the scene to load ("P1", "P2" or "P3"), and CargarEscenaCarros
	/// loads it by this name. The quiz handlers instead set it to a label such as "Reto 2" or
	/// "Evaluación Final" and load the fixed "Quiz" scene.
	/// </summary>
	public static string Pista;
	/// <summary>
	/// Last value passed to ResponderPregunta1. It is static so it outlives this menu when the next
	/// scene loads.
	/// </summary>
	public static int MetaJuicio;
	/// <summary>
	/// Operand range for the track modes, indexed by level; index 0 is not used by the handlers.
	/// For example, level 1 gives -10..10, level 2 gives -50..50 and level 3 gives -100..100.
	/// </summary>
	private int[] intervaloInf = new int[] { 0, -10, -50, -100 };
	private int[] intervaloSup = new int[] { 0, 10, 50, 100 };
	/// <summary>
	/// Range for the divisibility game, indexed by dific: 1 gives 1..20, 2 gives 20..50 and 3 gives
	/// 50..120.
	/// </summary>
	private int[] SoldierintervaloInf = new int[] { 0, 1, 20, 50 };
	private int[] SoldierintervaloSup = new int[] { 0, 20, 50, 120 };
	/// <summary>
	/// Level labels on the same indices as both range tables; index 0 is an empty label.
	/// </summary>
	private string[] dificultad = new string[] { "", "Fácil", "Medio", "Difícil" };
	/// <summary>
	/// Topic labels indexed by tema. The order matches the flag chain in the P handlers: 1 is
	/// Adición and 7 is División.
	/// </summary>
	private string[] temasSave = new string[] { "", "Adición", "Adición 2", "Sustracción", "Sustracción 2", "Multiplicación", "Multiplicación 2", "División" };
	/// <summary>
	/// Polled by the WaitUntil in both loading coroutines. It is set to true only by
	/// ResponderPregunta2 and reset in Start.
	/// </summary>
	bool continuar; //Para Mostrar el panel donde se explica porque se le están mostrando las preguntas 
	public GameObject panelPregunta1;
	public GameObject panelPregunta2;
	public GameObject PanelEmpezar;
	/// <summary>
	/// Start is called on the frame when a script is enabled just before
	/// any of the Update methods is called the first time.
	/// </summary>
	public void Start()
	{
		continuar = false;
		// Keys carry the student id, so each login keeps its own points and name. If no name is
		// stored for the id, the label stays empty and every handler that checks for a name will
		// not load a game.
		Puntos.text = "" + PlayerPrefs.GetInt("Puntos" + Login.idest) + " pts";
		Habilitar_todo = habilitarTodo;
		name.text = "" + PlayerPrefs.GetString("nombre" + Login.idest);
		// Time.timeScale is an engine-wide setting that persists across scene loads, so it is
		// restored to normal speed here.
		Time.timeScale = 1;

		ViewMenu.SetActive(true);
		// Resets the counters the game scenes read: four lives each, 0 of 3 laps and zero points.
		GameOver.JuegoSuperado = false;
		FinalJuegoSoldier.vidasSoldier = 4;
		FinalDelJuegoCarros.vidas = 4;
		FinalDelJuegoCarros.vueltas = 0;
		FinalDelJuegoCarros.vueltasTotal = 3;
		FinalDelJuegoCarros.Puntos = 0;
		FinalJuegoSoldier.puntosSoldier = 0;
	}
	/// <summary>
	/// Sets up the scene P1 at level 1 for topic tema. Every P&lt;n&gt;Inter&lt;m&gt; handler works
	/// the same way: n picks the scene P&lt;n&gt; and m picks index m in the range and label
	/// tables. tema must be 0 to 7 because it indexes temasSave. A tema of 0 yields an empty topic
	/// and sets no flag.
	/// </summary>
	public void P1Inter1(int tema)
	{
		// Empty Stemas and nombreSoldier mark a track run. ResponderPregunta1 and
		// ResponderPregunta2 test nombreSoldier to decide which topic to log.
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P1";
		Ejercicios.limInf = intervaloInf[1];
		Ejercicios.limSup = intervaloSup[1];
		GameOver.dificultad = "" + dificultad[1];

		// Clears all seven flags first so that only the chosen topic is on, whatever an earlier
		// selection left set.
		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		// With an empty name nothing loads and the menu stays visible.
		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			// With Autoeficacia the coroutine holds the load until both questions are answered.
			// Otherwise PanelEmpezar is shown and the scene loads at once.
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}
	}
	/// <summary>
	/// Same as P1Inter1 at level 2: operands -50..50 and label dificultad[2].
	/// </summary>
	public void P1Inter2(int tema)
	{
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P1";
		Ejercicios.limInf = intervaloInf[2];
		Ejercicios.limSup = intervaloSup[2];
		GameOver.dificultad = "" + dificultad[2];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}

	}
	/// <summary>
	/// Same as P1Inter1 at level 3: operands -100..100 and label dificultad[3].
	/// </summary>
	public void P1Inter3(int tema)
	{
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P1";
		Ejercicios.limInf = intervaloInf[3];
		Ejercicios.limSup = intervaloSup[3];
		GameOver.dificultad = "" + dificultad[3];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}
	}
	/// <summary>
	/// Same as P1Inter1, but the loaded scene is P2.
	/// </summary>
	public void P2Inter1(int tema)
	{
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P2";
		Ejercicios.limInf = intervaloInf[1];
		Ejercicios.limSup = intervaloSup[1];
		GameOver.dificultad = "" + dificultad[1];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}
	}
	/// <summary>
	/// Scene P2 at level 2.
	/// </summary>
	public void P2Inter2(int tema)
	{
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P2";
		Ejercicios.limInf = intervaloInf[2];
		Ejercicios.limSup = intervaloSup[2];
		GameOver.dificultad = "" + dificultad[2];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}
	}
	/// <summary>
	/// Scene P2 at level 3.
	/// </summary>
	public void P2Inter3(int tema)
	{
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P2";
		Ejercicios.limInf = intervaloInf[3];
		Ejercicios.limSup = intervaloSup[3];
		GameOver.dificultad = "" + dificultad[3];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}

	}
	/// <summary>
	/// Same as P1Inter1, but the loaded scene is P3.
	/// </summary>
	public void P3Inter1(int tema)
	{
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P3";
		Ejercicios.limInf = intervaloInf[1];
		Ejercicios.limSup = intervaloSup[1];
		GameOver.dificultad = "" + dificultad[1];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}
	}
	/// <summary>
	/// Scene P3 at level 2.
	/// </summary>
	public void P3Inter2(int tema)
	{
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P3";
		Ejercicios.limInf = intervaloInf[2];
		Ejercicios.limSup = intervaloSup[2];
		GameOver.dificultad = "" + dificultad[2];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}

	}
	/// <summary>
	/// Scene P3 at level 3.
	/// </summary>
	public void P3Inter3(int tema)
	{

		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = temasSave[tema];
		Pista = "P3";
		Ejercicios.limInf = intervaloInf[3];
		Ejercicios.limSup = intervaloSup[3];
		GameOver.dificultad = "" + dificultad[3];

		Ejercicios.Adicion = false;
		Ejercicios.Adicion2 = false;
		Ejercicios.Sustraccion = false;
		Ejercicios.Sustraccion2 = false;
		Ejercicios.Multiplicacion = false;
		Ejercicios.Multiplicacion2 = false;
		Ejercicios.Division = false;

		if (tema == 1)
		{
			Ejercicios.Adicion = true;
		}
		else if (tema == 2)
		{
			Ejercicios.Adicion2 = true;
		}
		else if (tema == 3)
		{
			Ejercicios.Sustraccion = true;
		}
		else if (tema == 4)
		{
			Ejercicios.Sustraccion2 = true;
		}
		else if (tema == 5)
		{
			Ejercicios.Multiplicacion = true;
		}
		else if (tema == 6)
		{
			Ejercicios.Multiplicacion2 = true;
		}
		else if (tema == 7)
		{
			Ejercicios.Division = true;
		}

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaCarros());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene(Pista);
			}
		}
	}
	/// <summary>
	/// Divisibility game at level 1. Each level turns on one more of the anima flags (1: anima2; 2:
	/// anima2 and anima1; 3: all three) and clears the others.
	/// </summary>
	public void MultiAnimaciones1(int dific)
	{
		AnimaHexagonosFlotantes.anima2 = true;
		AnimaHexagonosFlotantes.anima1 = false;
		AnimaHexagonosFlotantes.anima3 = false;

		// dific indexes the divisibility tables. For example, dific 2 gives limInf 20, limSup 50
		// and the label "Medio". Values outside 0 to 3 throw before anything loads.
		Ejercicios.limInf = SoldierintervaloInf[dific];
		Ejercicios.limSup = SoldierintervaloSup[dific];
		GameOver.dificultad = "" + dificultad[dific];
		FinalJuegoSoldier.Stemas = "Criterios de Divisivilidad";

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			// The reverse of the track handlers: the name goes into nombreSoldier, so the question
			// answers are logged under Stemas.
			FinalDelJuegoCarros.Nombre = "";
			FinalJuegoSoldier.nombreSoldier = "" + name.text;
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaSoldier());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene("MundoMultiplos");
			}
		}
	}
	/// <summary>
	/// Same flow as MultiAnimaciones1, with anima1 also turned on.
	/// </summary>
	public void MultiAnimaciones2(int dific)
	{
		AnimaHexagonosFlotantes.anima2 = true;
		AnimaHexagonosFlotantes.anima1 = true;
		AnimaHexagonosFlotantes.anima3 = false;

		Ejercicios.limInf = SoldierintervaloInf[dific];
		Ejercicios.limSup = SoldierintervaloSup[dific];
		GameOver.dificultad = "" + dificultad[dific];
		FinalJuegoSoldier.Stemas = "Criterios de Divisivilidad";

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "";
			FinalJuegoSoldier.nombreSoldier = "" + name.text;
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaSoldier());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene("MundoMultiplos");
			}
		}
	}
	/// <summary>
	/// Same flow as MultiAnimaciones1, with all three anima flags turned on.
	/// </summary>
	public void MultiAnimaciones3(int dific)
	{
		AnimaHexagonosFlotantes.anima2 = true;
		AnimaHexagonosFlotantes.anima1 = true;
		AnimaHexagonosFlotantes.anima3 = true;

		Ejercicios.limInf = SoldierintervaloInf[dific];
		Ejercicios.limSup = SoldierintervaloSup[dific];
		GameOver.dificultad = "" + dificultad[dific];
		FinalJuegoSoldier.Stemas = "Criterios de Divisivilidad";

		if (name.text != "")
		{
			ViewMenu.SetActive(false);
			FinalDelJuegoCarros.Nombre = "";
			FinalJuegoSoldier.nombreSoldier = "" + name.text;
			if (Login.Autoeficacia)
			{
				StartCoroutine(CargarEscenaSoldier());
			}
			else
			{
				PanelEmpezar.SetActive(true);
				SceneManager.LoadScene("MundoMultiplos");
			}
		}
	}
	/// <summary>
	/// Divisibility quiz. It sets only the name and topic labels, not any range or level. It loads
	/// Quiz directly, with no name check and no question panels, whatever the value of
	/// Autoeficacia.
	/// </summary>
	public void QuizTema1(int Reto)
	{
		FinalDelJuegoCarros.Nombre = "";
		FinalJuegoSoldier.nombreSoldier = "" + name.text;
		FinalJuegoSoldier.Stemas = "Criterios de Divisivilidad";
		FinalDelJuegoCarros.Ctemas = "";
		Pista = "Reto " + Reto;
		SceneManager.LoadScene("Quiz");
	}
	/// <summary>
	/// Track-side quiz with a fixed topic label. QuizTema3 to QuizTema5 differ only in that label.
	/// </summary>
	public void QuizTema2(int Reto)
	{
		FinalDelJuegoCarros.Nombre = "" + name.text;
		FinalJuegoSoldier.nombreSoldier = "";
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = "Adición de Enteros";
		Pista = "Reto " + Reto;
		SceneManager.LoadScene("Quiz");
	}
	public void QuizTema3(int Reto)
	{
		FinalDelJuegoCarros.Nombre = "" + name.text;
		FinalJuegoSoldier.nombreSoldier = "";
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = "Sustracción de Enteros";
		Pista = "Reto " + Reto;
		SceneManager.LoadScene("Quiz");
	}
	public void QuizTema4(int Reto)
	{
		FinalDelJuegoCarros.Nombre = "" + name.text;
		FinalJuegoSoldier.nombreSoldier = "";
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = "Multiplicación de Enteros";
		Pista = "Reto " + Reto;
		SceneManager.LoadScene("Quiz");
	}
	public void QuizTema5(int Reto)
	{
		FinalDelJuegoCarros.Nombre = "" + name.text;
		FinalJuegoSoldier.nombreSoldier = "";
		FinalJuegoSoldier.Stemas = "";
		FinalDelJuegoCarros.Ctemas = "División de Enteros";
		Pista = "Reto " + Reto;
		SceneManager.LoadScene("Quiz");
	}

	/// <summary>
	/// First fills the divisibility side. For any other tema it swaps to the track side. For
	/// example, "Adición de Enteros" ends with Nombre set to the student name, Ctemas set to that
	/// tema, and both divisibility fields empty.
	/// </summary>
	public void Evaluacion(string tema)
	{
		FinalDelJuegoCarros.Nombre = "";
		FinalJuegoSoldier.nombreSoldier = "" + name.text;
		FinalJuegoSoldier.Stemas = "" + tema;
		FinalDelJuegoCarros.Ctemas = "";
		Pista = "Evaluación Final";

		if(tema != "Criterios de Divisivilidad")
        {
			FinalDelJuegoCarros.Nombre = "" + name.text;
			FinalJuegoSoldier.nombreSoldier = "";
			FinalJuegoSoldier.Stemas = "";
			FinalDelJuegoCarros.Ctemas = "" + tema;
		}

		
		SceneManager.LoadScene("Quiz");
	}
	/// <summary>
	/// Returns to the Login scene without clearing any static state.
	/// </summary>
	public void Salir()
	{
		SceneManager.LoadScene("Login");
	}
	/// <summary>
	/// Shows the first question panel and checks continuar every frame, then loads MundoMultiplos
	/// once ResponderPregunta2 has run.
	/// </summary>
	IEnumerator CargarEscenaSoldier()
	{
		panelPregunta1.SetActive(true);
		yield return new WaitUntil(() => continuar==true);
		SceneManager.LoadScene("MundoMultiplos");
	}
	/// <summary>
	/// Pista is read after the wait, so the scene loaded is whatever Pista holds when the questions
	/// are done.
	/// </summary>
	IEnumerator CargarEscenaCarros()
	{
		panelPregunta1.SetActive(true);
		yield return new WaitUntil(() => continuar == true);
		SceneManager.LoadScene(Pista);
	}
	/// <summary>
	/// Appends to the student's stored log rather than replacing it. For example, a track run of
	/// Adición at Fácil with juicio 3 appends "(Adición-Fácil-MiJuicio: 3)\n". It then hides this
	/// panel and shows the second, so the second question can only follow the first.
	/// </summary>
	public void ResponderPregunta1(int juicio)
	{
		MetaJuicio = juicio;
		if (FinalJuegoSoldier.nombreSoldier != "")
		{
			PlayerPrefs.SetString("Juicio-" + Login.idest, PlayerPrefs.GetString("Juicio-" + Login.idest) + "(" + FinalJuegoSoldier.Stemas + "-" + GameOver.dificultad + "-MiJuicio: " + juicio + ")\n");
		}
		else
		{
			PlayerPrefs.SetString("Juicio-" + Login.idest, PlayerPrefs.GetString("Juicio-" + Login.idest) + "(" + FinalDelJuegoCarros.Ctemas + "-" + GameOver.dificultad + "-MiJuicio: " + juicio + ")\n");
		}


		panelPregunta1.SetActive(false);
		panelPregunta2.SetActive(true);
	}
	/// <summary>
	/// Appends "(topic-level-Tesientes: n)" to a separate per-student key; unlike the first log, no
	/// line break is added.
	/// </summary>
	public void ResponderPregunta2(int sientes)
	{
		if (FinalJuegoSoldier.nombreSoldier != "")
		{
			PlayerPrefs.SetString("ComoSientes-" + Login.idest, PlayerPrefs.GetString("ComoSientes-" + Login.idest) + "(" + FinalJuegoSoldier.Stemas + "-" + GameOver.dificultad + "-Tesientes: " + sientes + ")");
		}
		else
		{
			PlayerPrefs.SetString("ComoSientes-" + Login.idest, PlayerPrefs.GetString("ComoSientes-" + Login.idest) + "(" + FinalDelJuegoCarros.Ctemas + "-" + GameOver.dificultad + "-Tesientes: " + sientes + ")");
		}
		panelPregunta2.SetActive(false);
		PanelEmpezar.SetActive(true);
		// Set last, after the panels are switched, so the waiting coroutine loads the scene with
		// PanelEmpezar already showing.
		continuar = true;

	}

}
