/*
 * Lists every registered student from PlayerPrefs in parallel column panels, then shows one
 * student's stored records in six detail panels. Start builds one row per student code, and each
 * row's button receives that code. VerDetalle reads the static codigo, which has to be set before
 * it runs, and splits six PlayerPrefs strings on ')' into one text row per entry. VerCompendio
 * switches back to the list, and EliminarHijos removes the detail rows but keeps each panel's
 * title child, so the next VerDetalle starts from empty panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class Compendio : MonoBehaviour {

	/// <summary>
	/// Being static, it can be set without a reference to this component; VerDetalle appends it to
	/// each key prefix, so code 1003 reads keys such as "Temas-1003".
	/// </summary>
	public static int codigo; //El codigo del estudiante SELECCIONADO para ver compendio

	public GameObject PanelEstudiante; //El panel de los prefab
	public GameObject PanelDetalle;    //El Panel de detalles
	public GameObject content;
	public GameObject PanelCod;        //e objeto de los paneles verticales principales
	public GameObject PanelEst;        //e objeto de los paneles verticales principales
	public GameObject PanelUsuario;        //e objeto de los paneles verticales principales
	public GameObject PanelContra;        //e objeto de los paneles verticales principales
	public GameObject PanelBoton;        //e objeto de los paneles verticales principales
	int totalRegistrados;              //Total estudiantes
	public GameObject ObjetoTexto;     //El prefab texto
	public GameObject botonVer;     //El prefab boton
	public GameObject BotonSalir;	//Boton salir
	public GameObject BotonVolver;	//Boton volver
	public GameObject ContentDetalle;
	public GameObject PanelTemas;
	public GameObject PanelAutoeficacia;
	public GameObject PanelQuices;
	public GameObject PanelEvaluaciones;
	public GameObject PanelJuicios;
	public GameObject PanelComoSientes;


	/// <summary>
	/// These hold the split entries of the most recently shown student, and their lengths drive the
	/// panel heights in VerDetalle.
	/// </summary>
	string[] todosTemas;
	string[] todosAutoeficacia;
	string[] todosQuices;
	string[] todosEvaluaciones;
	string[] todosJuicio;
	string[] todosComoSientes;




	void Start () 
	{
		BotonSalir.SetActive (true);
		BotonVolver.SetActive (false);

		PanelDetalle.SetActive (false);
		PanelEstudiante.SetActive (true);
		//Creando los tamaños del content
		content.GetComponent<RectTransform>().sizeDelta = new Vector2(1600, 85 * (PlayerPrefs.GetInt ("registrados")-1000));



		// Student codes start at 1001 and "registrados" holds the highest code, so the row count
		// is registrados minus 1000. The content height set above uses 85 units per row, so
		// registrados 1004 gives 4 rows and a height of 340.
		for(int i=1001; i<=PlayerPrefs.GetInt("registrados"); i++)
		{
			//Codigo de los estudiantes
			GameObject new_go = Instantiate(ObjetoTexto);
			// Prefixing string.Empty turns the int code into its text.
			new_go.GetComponentInChildren<Text>().text = string.Empty + i;
			new_go.transform.SetParent(PanelCod.transform);
			// SetParent keeps world position by default, which can change the local scale under a
			// scaled canvas, so the prefab's scale is copied back.
			new_go.transform.localScale = ObjetoTexto.transform.localScale;

			//Nombres de los estudiantes
			GameObject new_go1 = Instantiate(ObjetoTexto);
			new_go1.GetComponentInChildren<Text>().text = string.Empty +  PlayerPrefs.GetString("nombre"+i);
			new_go1.transform.SetParent(PanelEst.transform);
			new_go1.transform.localScale = ObjetoTexto.transform.localScale;

			//Nombre de usuario de los estudiantes
			GameObject new_go2 = Instantiate(ObjetoTexto);
			new_go2.GetComponentInChildren<Text>().text = string.Empty +  PlayerPrefs.GetString("usuario"+i);
			new_go2.transform.SetParent(PanelUsuario.transform);
			new_go2.transform.localScale = ObjetoTexto.transform.localScale;

			//Contraseña de los estudiantes
			GameObject new_go3 = Instantiate(ObjetoTexto);
			new_go3.GetComponentInChildren<Text>().text = string.Empty + PlayerPrefs.GetString("contra"+i);
			new_go3.transform.SetParent(PanelContra.transform);
			new_go3.transform.localScale = ObjetoTexto.transform.localScale;

			//Boton Ver Estudiante
			GameObject new_go4 = Instantiate(botonVer);
			// The button stores this row's code, so pressing it refers to that particular student.
			new_go4.GetComponent<VerProgreso>().codAux = i;
			new_go4.transform.SetParent(PanelBoton.transform);
			new_go4.transform.localScale = botonVer.transform.localScale;
		}
	}



	//IMPLEMENTACION DEL VER USUARIO
	public void VerDetalle()
	{
		// Rows added here stay in the panels until EliminarHijos destroys them, so a second call
		// without it leaves the earlier student's rows in place.
		PanelEstudiante.SetActive(false);
		PanelDetalle.SetActive(true);
		BotonSalir.SetActive (false);
		BotonVolver.SetActive (true);

		string temas = string.Empty + PlayerPrefs.GetString("Temas-"+codigo);
		char[] MyChar = {')'};

		// Splitting "(a)(b)" on ')' gives "(a", "(b" and a trailing empty piece, so there are
		// three rows, the last one blank. An empty or missing value still gives one piece and
		// therefore one row.
		todosTemas = temas.Split(MyChar);

		//Armando el panel de temas
		for(int i=0; i<todosTemas.Length; i++)
		{
			GameObject new_go = Instantiate(ObjetoTexto);
			// Only '(' can remain after the split; the ')' replace has nothing left to remove.
			new_go.GetComponentInChildren<Text>().text = string.Empty + todosTemas[i].Replace("(",string.Empty).Replace(")",string.Empty);
			new_go.transform.SetParent(PanelTemas.transform);
			new_go.transform.localScale = ObjetoTexto.transform.localScale;
		}

		//Medidas del panel temas
		PanelTemas.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 80 * (todosTemas.Length + 2) + 20); //Medidas

		//Armando panel de autoeficacia
		string autoeficacia = string.Empty + PlayerPrefs.GetString("Autoeficacia-"+codigo);
		// The panel sized just above is 80 units per piece, plus two extra rows and 20, so 3
		// pieces give 80 * 5 + 20 = 420. The same formula applies to every panel below.
		todosAutoeficacia = autoeficacia.Split(MyChar);
		for(int i=0; i<todosAutoeficacia.Length; i++)
		{
			GameObject new_go = Instantiate(ObjetoTexto);
			new_go.GetComponentInChildren<Text>().text = string.Empty + todosAutoeficacia[i].Replace("(",string.Empty).Replace(")",string.Empty);
			new_go.transform.SetParent(PanelAutoeficacia.transform);
			new_go.transform.localScale = ObjetoTexto.transform.localScale;
		}

		//Medidas del panel autoeficacia
		PanelAutoeficacia.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 80 * (todosAutoeficacia.Length + 2) + 20); //Medidas

		//Quices
		string quices = string.Empty + PlayerPrefs.GetString("Quiz-"+codigo);
		// The quiz entries are stored under the "Quiz-" key, not "Quices-".
		todosQuices = quices.Split(MyChar);
		for(int i=0; i<todosQuices.Length; i++)
		{
			GameObject new_go = Instantiate(ObjetoTexto);
			new_go.GetComponentInChildren<Text>().text = string.Empty + todosQuices[i].Replace("(",string.Empty).Replace(")",string.Empty);
			new_go.transform.SetParent(PanelQuices.transform);
			new_go.transform.localScale = ObjetoTexto.transform.localScale;
		}

		//Medidas del panel quices
		PanelQuices.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 80 * (todosQuices.Length + 2) + 20); //Medidas

		//Evaluacion
		string evaluacion = string.Empty + PlayerPrefs.GetString("Evaluacion-"+codigo);
		todosEvaluaciones = evaluacion.Split(MyChar);

		for(int i=0; i<todosEvaluaciones.Length; i++)
		{
			GameObject new_go = Instantiate(ObjetoTexto);
			new_go.GetComponentInChildren<Text>().text = string.Empty + todosEvaluaciones[i].Replace("(",string.Empty).Replace(")",string.Empty);
			new_go.transform.SetParent(PanelEvaluaciones.transform);
			new_go.transform.localScale = ObjetoTexto.transform.localScale;
		}

		//Medidas del panel evaluaciones
		PanelEvaluaciones.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 80 * (todosEvaluaciones.Length + 2) + 20); //Medidas

		//Juicio
		string juicio = string.Empty + PlayerPrefs.GetString("Juicio-"+codigo);
		todosJuicio = juicio.Split(MyChar);

		for(int i=0; i<todosJuicio.Length; i++)
		{
			GameObject new_go = Instantiate(ObjetoTexto);
			new_go.GetComponentInChildren<Text>().text = string.Empty + todosJuicio[i].Replace("(",string.Empty).Replace(")",string.Empty);
			new_go.transform.SetParent(PanelJuicios.transform);
			new_go.transform.localScale = ObjetoTexto.transform.localScale;
		}

		//Medidas del panel juicios
		PanelJuicios.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 80 * (todosJuicio.Length + 2) + 20); //Medidas

		//Como Sientes
		string comosientes = string.Empty + PlayerPrefs.GetString("ComoSientes-"+codigo);
		// This is the last of the six sections, and each follows the same read, split, fill and
		// size steps.
		todosComoSientes = comosientes.Split(MyChar);

		for(int i=0; i<todosComoSientes.Length; i++)
		{
			GameObject new_go = Instantiate(ObjetoTexto);
			new_go.GetComponentInChildren<Text>().text = string.Empty + todosComoSientes[i].Replace("(",string.Empty).Replace(")",string.Empty);
			new_go.transform.SetParent(PanelComoSientes.transform);
			new_go.transform.localScale = ObjetoTexto.transform.localScale;
		}

		//Medidas del panel como sientes
		PanelComoSientes.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 80 * (todosComoSientes.Length + 2) + 20); //Medidas

		/////Medidas del padre de todos los content
		float[] arregloLongitud = new float[] {todosTemas.Length,todosAutoeficacia.Length,todosQuices.Length,todosEvaluaciones.Length,todosJuicio.Length,todosComoSientes.Length};
		// Starting from 0 and keeping any count that is at least as large leaves the largest of
		// the six piece counts.
		float longitudMayor = 0;

		for(int i=0; i<arregloLongitud.Length;i++)
		{
			if(arregloLongitud[i] >= longitudMayor)
			{longitudMayor = arregloLongitud[i];}
		}
		// The grid's cell height matches the tallest panel, so all six cells line up. A longest
		// count of 4 gives 80 * 6 + 20 = 500.
		ContentDetalle.GetComponent<RectTransform>().sizeDelta = new Vector2(2560, 80 * (longitudMayor+2) + 20);

		ContentDetalle.GetComponent<GridLayoutGroup>().cellSize = new Vector2(400, 80 * (longitudMayor+2) + 20); 

	}
	public void VerCompendio() //Boton volver del detalle del estudiante
	{
		// This only swaps visibility; the detail rows stay until EliminarHijos runs.
		PanelDetalle.SetActive(false);
		PanelEstudiante.SetActive(true);
		BotonSalir.SetActive (true);
		BotonVolver.SetActive (false);
	}

		
	public void Salir()
	{
		// Leaving goes straight to the Login scene with no cleanup of the detail rows.
		SceneManager.LoadScene("Login");
	}


	/// <summary>
	/// Each loop starts at index 1 so the title child at index 0 survives. Destroy removes objects
	/// at the end of the frame, so childCount and the child indices stay fixed while the loop runs,
	/// and every row is reached.
	/// </summary>
	public void EliminarHijos()
	{
		//Panel Temas
		//Comenzando en 0, siendo 0 el texto del titulo
		for(int i = 1; i < PanelTemas.transform.childCount; i++)
		{   
			Destroy(PanelTemas.transform.GetChild(i).gameObject);  
		}

		//Panel Autoeficacia
		for(int i = 1; i < PanelAutoeficacia.transform.childCount; i++)
		{   
			Destroy(PanelAutoeficacia.transform.GetChild(i).gameObject);  
		}

		//Panel Quices
		for(int i = 1; i < PanelQuices.transform.childCount; i++)
		{   
			Destroy(PanelQuices.transform.GetChild(i).gameObject);  
		}

		//Panel Evaluciones
		for(int i = 1; i < PanelEvaluaciones.transform.childCount; i++)
		{   
			Destroy(PanelEvaluaciones.transform.GetChild(i).gameObject);  
		}

		//Panel Juicios
		for(int i = 1; i < PanelJuicios.transform.childCount; i++)
		{   
			Destroy(PanelJuicios.transform.GetChild(i).gameObject);  
		}

		//Panel ComoSientes
		for(int i = 1; i < PanelComoSientes.transform.childCount; i++)
		{   
			Destroy(PanelComoSientes.transform.GetChild(i).gameObject);  
		}
	}
}
