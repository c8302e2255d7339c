/*
 * Runs the car game's screen flow: the start panel, the driving panel, a settings pause, and a
 * "continue" panel that offers a second chance when a life is lost. Iniciarjuego shows the driving
 * controls and loads the life count into the shared static vidas. OtraVida opens the continue
 * panel and asks one integer problem of the kind chosen by Ejercicios' static flags, with four
 * answers placed on the A–D buttons. The button handlers pass a correctness flag to
 * ComprobarRespuesta, which records the result in Continue. Continuar then either returns to the
 * game with one more life or loads the GameOver scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class FinalDelJuegoCarros : MonoBehaviour {

	public GameObject PanelJuego;
	public GameObject PanelIniciar;
	public GameObject PanelContinuar;
	public GameObject PanelConfig;
	public GameObject Controles;
	public Text ProblemaContinuar;
	public Text textContinuar;
	public GameObject SubPanelContinuar;
	public GameObject PanelBotonContinuar;
	public GameObject BotonContinuar;
	public GameObject PanelRepasar;
	/// <summary>
	/// Every object tagged "Boton", found once in Start so their input axes can be reset.
	/// </summary>
	GameObject[] but;
	/// <summary>
	/// Inspector value copied into the static vidas each time Iniciarjuego runs.
	/// </summary>
	public int vidasAux;
	public int vueltasAux;
	/// <summary>
	/// Static, so the value is shared with other scripts and survives a scene load.
	/// </summary>
	public static int Puntos;
	public static int vidas;
	public static int vueltasTotal;
	public static int vueltas; 
	public static string Nombre;
	public static string Ctemas;

	public Text textA;
	public Text textB;
	public Text textC;
	public Text textD;
	Text[] textBotones;
	/// <summary>
	/// Pool of candidate answers; after a Problema* method runs, its first four entries are the
	/// values shown on the A–D buttons.
	/// </summary>
	int[] opcionesAux;
	/// <summary>
	/// One flag per button slot, 1 for the correct answer and 0 for the others. It is shuffled in
	/// step with opcionesAux, so it always says which button holds the right value.
	/// </summary>
	int[] opcionesABCD;
	/// <summary>
	/// Result of the last answer, set by ComprobarRespuesta and read by Continuar.
	/// </summary>
	bool Continue;

	public void Start () 
	{
		// Puts each cross-platform input button back to its neutral axis state, so no input is
		// left held when the scene starts.
		but = GameObject.FindGameObjectsWithTag("Boton");
		for(int i =0; i<but.Length; i++)
		{
			but[i].GetComponent<ButtonHandler>().SetAxisNeutralState();
		}				

		// Sets the control scrollbar to its midpoint. The same reset is done before every scene
		// change and after Reset.
		Controles.GetComponentInChildren<Scrollbar>().value = 0.5f;
		PanelJuego.SetActive(false);
		PanelIniciar.SetActive(true);
		PanelContinuar.SetActive(false);
		// The controls stay hidden until Iniciarjuego shows them.
		Controles.GetComponent<Canvas>().enabled = false;

		// The correct answer starts in slot 0, matching opcionesAux[0], which each Problema*
		// method sets to the answer before shuffling.
		opcionesABCD = new int[] {1,0,0,0}; 
		textBotones = new Text[] {textA,textB,textC,textD};
	}

	public void OtraVida()
	{		
		// The flags have to be rebuilt here because the last problem's shuffle moved the 1 to
		// another slot.
		opcionesABCD = new int[] {1,0,0,0};
		Controles.GetComponent<Canvas>().enabled = false;

		PanelIniciar.SetActive(false);
		PanelJuego.SetActive(false);
		PanelContinuar.SetActive(true);
		// Only the first flag pair found true, in this order, picks the problem. If none is set,
		// no new problem is made and the buttons keep their old text.
		if(Ejercicios.Adicion || Ejercicios.Adicion2)
		{
			ProblemaAdicion();
		}
		else
		if(Ejercicios.Sustraccion || Ejercicios.Sustraccion2)
		{
			ProblemaSustraccion();			
		}
		else
		if(Ejercicios.Multiplicacion || Ejercicios.Multiplicacion2)
		{
			ProblemaMultiplicacion();			
		}
		else
		if(Ejercicios.Division)
		{
			ProblemaDivision();			
		}		
	}
	public void Iniciarjuego()
	{
		Controles.GetComponent<Canvas>().enabled = true;
		Controles.GetComponentInChildren<Scrollbar>().value = 0.5f;
		PanelIniciar.SetActive(false);
		PanelJuego.SetActive(true);
		PanelContinuar.SetActive(false);

		// Every new game starts from the inspector life count, whatever vidas held before.
		vidas = vidasAux;
		GetComponent<Ejercicios>().numeroVidas.text = "x" + vidas.ToString();
	}
	public void SeleccionarOpcionA()
	{
		// Passes the flag for slot A, not the number shown, so ComprobarRespuesta only needs to
		// check for 1.
		ComprobarRespuesta(opcionesABCD[0]);
	}
	public void SeleccionarOpcionB()
	{
		ComprobarRespuesta(opcionesABCD[1]);	
	}					
	public void SeleccionarOpcionC()
	{
		ComprobarRespuesta(opcionesABCD[2]);	
	}
	public void SeleccionarOpcionD()
	{
		ComprobarRespuesta(opcionesABCD[3]);	
	}		

	void ComprobarRespuesta(int eleccion)
	{	
		// Hides the question and shows the single continue button, whose label depends on the
		// result.
		SubPanelContinuar.SetActive(false);
		PanelBotonContinuar.SetActive(true);

		if(eleccion == 1)
		{			
			Continue = true;
			textContinuar.text = "Correcto";
			BotonContinuar.GetComponentInChildren<Text>().text = "Continuar";			
		}else
		{
			Continue = false;
			textContinuar.text = "Incorrecto";
			BotonContinuar.GetComponentInChildren<Text>().text = "Finalizar";			
		}
	}

	public void Continuar()
	{		
		if(Continue)
		{
			PanelBotonContinuar.SetActive(false);
			SubPanelContinuar.SetActive(true);
			PanelContinuar.SetActive(false);
			PanelJuego.SetActive(true);
			// A correct answer gives back a life and returns to the game. The argument -1 passed
			// to Ejercicios.CambiarTexturas is kept as written.
			vidas++;
			GetComponent<Ejercicios>().CambiarTexturas(-1);
		}else
		{
			PanelBotonContinuar.SetActive(false);
			SubPanelContinuar.SetActive(true);
			PanelContinuar.SetActive(false);
			PanelJuego.SetActive(true);
			// The panel states are restored before the scene loads.
			SceneManager.LoadScene("GameOver");	
		}
	}

	void ProblemaAdicion()
	{	
		// Unity's integer Random.Range leaves out its upper bound, so a is 0–4. It picks both the
		// story and the unit suffix ms[a].
		int a = Random.Range(0,5)	;
		int b = 0;
		int c =	0;
		int d = 0;
		if(a == 0)
		{
			b = Random.Range(60,201);
			c = Random.Range(50,b);
			ProblemaContinuar.text = "Un submarino se encuentra a " + b + " metros de profundidad, si asciende "+ c + " metros. Indique en qué posición se encuentra ahora";
			// Depth counts as negative, so the answer is -b + c. For example, b=120 and c=70 give
			// -50.
			d = -1*b + c;		
		}
		if(a == 1)
		{
			// Gives -20 to -1, so the temperature shown is always negative.
			b = Random.Range(-20,0);
			string bb = string.Empty + b;
			c = Random.Range(1,30);
			if(b > 0)
			{
				bb = "+" + b;
			}
			ProblemaContinuar.text = "A las 5:00 a.m. un termómetro marca " + bb + "°C y desde esta hora hasta las 8:00 a.m ha aumentado "+ c + "°C. Indique la temperatura a las 8:00 a.m.";
			d = b + c;		
		}
		if(a == 2)
		{
			b = Random.Range(50,250);
			c = Random.Range(10,b-9);
			ProblemaContinuar.text = "Un hombre tiene una deuda de $" + b + " pesos, si abona $"+ c + " pesos. Exprese su nuevo estado económico.";
			d = -1*b + c;	
		}
		if(a == 3)
		{
			b = Random.Range(10,101);
			c = Random.Range(10,101);
			ProblemaContinuar.text = "Un automóvil retrocede " + b + " metros de un punto A y luego avanza en la misma dirección "+ c + " metros. ¿A qué distancia se halla ahora de A?";
			d = -1*b + c;	
		}
		if(a == 4)
		{
			b = Random.Range(31,71);
			c = Random.Range(50,80);
			ProblemaContinuar.text = "Un hombre nació en el año " + b + " a.C y vivió " + c + " años. ¿En qué año murió?";
			d = -1*b + c;
		}

		// Wrong answers are built from the same b and c. For b=120 and c=70 the pool includes 50,
		// 8400, 240, 140 and so on.
		opcionesAux = new int[] {d,b-c,b*c,2*b,2*c,(2*b)+(2*c),(2*b)-(2*c),b+(2*c),b-(2*c),(2*b)+c,(2*b)-c}; 
						
		// Swaps randomly chosen pairs, once for each entry in the pool.
		for(int i = 0; i<opcionesAux.Length; i++)
		{
			int r1 = Random.Range(0,opcionesAux.Length);
			int tem = opcionesAux[r1];
			int r2 = Random.Range(0,opcionesAux.Length);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesAux[r2] = tem;
		}

		// Puts the correct answer back in slot 0, whatever the shuffle moved there. This is what
		// lines up with opcionesABCD[0] being 1.
		opcionesAux[0] = d;

		// Compacts the pool in place so each distinct value appears once, in first-seen order.
		// Slot 0 is kept first, so a later copy of d is dropped and only the copy at slot 0 stays.
		int it = 0;		
		bool duplicado;
		for(int i =0; i<opcionesAux.Length; i++)
		{
			duplicado = false;
			for(int j =0; j<it; j++)
			{
				if(opcionesAux[i] == opcionesAux[j])
				{
					duplicado = true;												
					break;										
				}
			}
			if(!duplicado)
			{							
				opcionesAux[it] = opcionesAux[i];
				it++;
			}			
		}

		// Shuffles only the first four slots, moving each answer and its flag in the same swap so
		// they stay paired.
		for(int i = 0; i<4; i++)
		{
			int r1 = Random.Range(0,4);
			int tem = opcionesAux[r1];
			int tem2 = opcionesABCD[r1];
			int r2 = Random.Range(0,4);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesABCD[r1] = opcionesABCD[r2];
			opcionesAux[r2] = tem;
			opcionesABCD[r2] = tem2;

		}

		string[] ss = new string[]{"A). ","B). ","C). ","D). "};
		string[] ms = new string[]{" m."," °C."," pesos."," m."," ."};
		for(int i =0; i<4; i++)
		{
			// Button text is the letter, the value, and the unit for scenario a. For example, "B).
			// -50 m." is shown for the submarine.
			textBotones[i].text = string.Empty + ss[i] + opcionesAux[i] + ms[a];
		}
	}
	void ProblemaSustraccion()
	{	
		int a = Random.Range(0,5)	;
		int b = 0;
		int c =	0;
		int d = 0;
		if(a == 0)
		{
			b = Random.Range(60,201);
			c = Random.Range(50,b);
			ProblemaContinuar.text = "Un submarino se encuentra a " + b + " metros de profundidad, si desciende "+ c + " metros. Indique en qué posición se encuentra ahora";
			// Descending adds to the depth, so both values are negative. For b=120 and c=70 the
			// answer is -190.
			d = -1*b + -1*c;		
		}
		if(a == 1)
		{
			b = Random.Range(-20,0);
			string bb = string.Empty + b;
			c = Random.Range(1,30);
			if(b > 0)
			{
				bb = "+" + b;
			}
			ProblemaContinuar.text = "A las 5:00 a.m. un termómetro marca " + bb + "°C y desde esta hora hasta las 8:00 a.m ha disminuido "+ c + "°C. Indique la temperatura a las 8:00 a.m.";
			// The reading falls from a negative start. For b=-5 and c=10 the answer is -15.
			d = b - c;		
		}
		if(a == 2)
		{
			b = Random.Range(50,250);
			c = Random.Range(10,b-9);
			ProblemaContinuar.text = "Un hombre tiene una deuda de $" + b + " pesos, si pide prestado $"+ c + " pesos. Exprese su nuevo estado económico.";
			// Borrowing more adds to the debt. For b=100 and c=30 the answer is -130.
			d = -1*b + -1*c;	
		}
		if(a == 3)
		{
			b = Random.Range(10,101);
			c = Random.Range(10,101);
			ProblemaContinuar.text = "Un automóvil retrocede " + b + " metros de un punto A y luego vuelve y retrocede en la misma dirección " + c + " metros. ¿A qué distancia se halla ahora de A?";
			d = -1*b + -1*c;	
		}
		if(a == 4)
		{
			b = Random.Range(100,130);
			c = Random.Range(50,70);
			ProblemaContinuar.text = "Un hombre nació en el año " + b + " a.C y murió en el año "+ c + " a.C. ¿Cuántos años vivió?";
			// Both years are a.C., so the years lived are b - c. For b=110 and c=60 the answer is
			// 50.
			d = b - c;			
		}

		// Same distractor formulas and selection steps as in ProblemaAdicion.
		opcionesAux = new int[] {d,b-c,b*c,2*b,2*c,(2*b)+(2*c),(2*b)-(2*c),b+(2*c),b-(2*c),(2*b)+c,(2*b)-c}; 
						
		for(int i = 0; i<opcionesAux.Length; i++)
		{
			int r1 = Random.Range(0,opcionesAux.Length);
			int tem = opcionesAux[r1];
			int r2 = Random.Range(0,opcionesAux.Length);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesAux[r2] = tem;
		}

		opcionesAux[0] = d;

		int it = 0;		
		bool duplicado;
		for(int i =0; i<opcionesAux.Length; i++)
		{
			duplicado = false;
			for(int j =0; j<it; j++)
			{
				if(opcionesAux[i] == opcionesAux[j])
				{
					duplicado = true;												
					break;										
				}
			}
			if(!duplicado)
			{											
				opcionesAux[it] = opcionesAux[i];
				it++;
			}			
		}

		for(int i = 0; i<4; i++)
		{
			int r1 = Random.Range(0,4);
			int tem = opcionesAux[r1];
			int tem2 = opcionesABCD[r1];
			int r2 = Random.Range(0,4);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesABCD[r1] = opcionesABCD[r2];
			opcionesAux[r2] = tem;
			opcionesABCD[r2] = tem2;

		}
		string[] ss = new string[]{"A). ","B). ","C). ","D). "};
		// The years scenario uses a unit suffix of its own here.
		string[] ms = new string[]{" m."," °C."," pesos."," m.", " años."};
		for(int i =0; i<4; i++)
		{
			textBotones[i].text = string.Empty + ss[i] + opcionesAux[i] + ms[a];
		}
	}
	void ProblemaMultiplicacion()
	{
		int a = Random.Range(0,5);
		int b = 0;
		int c =	0;
		int d = 0;
		if(a == 0)
		{
			b = Random.Range(60,201);
			c = Random.Range(2,11);
			ProblemaContinuar.text = "Un submarino se encuentra a " + b + " metros de profundidad, si después de algunas horas se encuentra "+ c + " veces más profundo. Indique en qué posición se encuentra ahora.";
			// Depth is negative, so the answer is -b*c. For b=100 and c=3 the answer is -300.
			d = -1*b*c;		
		}
		if(a == 1)
		{
			// Picks a value from -10 to 9 and draws again until it is not zero, because zero would
			// leave comparacion empty.
			b = Random.Range(-10,10);
			while(b == 0)
			{
				b = Random.Range(-10,10);
			}
			string comparacion = string.Empty;
			c = Random.Range(2,11);
			if(b > 0)
			{
				comparacion = "mayor";
			}
			if(b < 0)
			{
				comparacion = "menor";
			}
			ProblemaContinuar.text = "A las 5:00 a.m. un termómetro marca " + b +"°C, si la temperatura a las 8:00 a.m es "+c+ " veces " + comparacion + ". Indique la temperatura a las 8:00 a.m.";
			d = b*c;		
		}
		if(a == 2)
		{
			b = Random.Range(-250,250);
			while(b == 0)
			{
				b = Random.Range(-250,250);
			}
			// The story shows the amount without its sign and uses " ingresos" or " egresos" to
			// carry it. For b=-30 and c=4 the answer is -120.
			int s = Mathf.Abs(b);
			c = Random.Range(2,11);
			string bb = string.Empty;
			if(b > 0)
			{
				bb = " ingresos";
			}
			if(b < 0)
			{
				bb = " egresos";
			}
			ProblemaContinuar.text = "En el mes de febrero las finanzas de un hombre muestran que obtuvo "+ c + bb +" de $" + s + " pesos cada uno. Exprese el estado financiero del hombre.";
			d = b*c;	
		}
		if(a == 3)
		{
			b = Random.Range(100,250);
			c = Random.Range(2,11);
			ProblemaContinuar.text = "Un automóvil se encuentra a " + b + " metros de distancia de un punto A, si después de algunas horas se encuentra "+ c + " veces más lejos del punto A. ¿A qué distancia se encuentra ahora el automóvil del punto A?";
			d = b*c;	
		}
		if(a == 4)
		{
			b = Random.Range(200,500);
			c = Random.Range(2,11);
			ProblemaContinuar.text = "Un avión se encuentra a " + b + " metros de distancia del aeropuerto X, si después de algunas horas se encuentra "+ c + " veces más lejos del aeropuerto X. ¿A qué distancia se encuentra ahora el avión del aeropuerto X?";
			d = b*c;	
		}

		// The distractor b*c always equals d in the cases where d is b*c. The compaction step then
		// keeps only one copy.
		opcionesAux = new int[] {d,b-c,b*c,2*b,2*c,(2*b)+(2*c),(2*b)-(2*c),b+(2*c),b-(2*c),(2*b)+c,(2*b)-c}; 
						
		for(int i = 0; i<opcionesAux.Length; i++)
		{
			int r1 = Random.Range(0,opcionesAux.Length);
			int tem = opcionesAux[r1];
			int r2 = Random.Range(0,opcionesAux.Length);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesAux[r2] = tem;
		}

		opcionesAux[0] = d;

		int it = 0;		
		bool duplicado;
		for(int i =0; i<opcionesAux.Length; i++)
		{
			duplicado = false;
			for(int j =0; j<it; j++)
			{
				if(opcionesAux[i] == opcionesAux[j])
				{
					duplicado = true;												
					break;										
				}
			}
			if(!duplicado)
			{											
				opcionesAux[it] = opcionesAux[i];
				it++;
			}			
		}

		for(int i = 0; i<4; i++)
		{
			int r1 = Random.Range(0,4);
			int tem = opcionesAux[r1];
			int tem2 = opcionesABCD[r1];
			int r2 = Random.Range(0,4);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesABCD[r1] = opcionesABCD[r2];
			opcionesAux[r2] = tem;
			opcionesABCD[r2] = tem2;

		}
		string[] ss = new string[]{"A). ","B). ","C). ","D). "};
		string[] ms = new string[]{" m."," °C."," pesos."," m.", " m."};
		for(int i =0; i<4; i++)
		{
			textBotones[i].text = string.Empty + ss[i] + opcionesAux[i] + ms[a];
		}

	}

	void ProblemaDivision()
	{
		int a = Random.Range(0,5);
		int b = 0;
		int c =	0;
		int d = 0;
		int f = 0;
		if(a == 0)
		{
			// b is built as c*d, so it always divides evenly into c equal parts of d. For c=4 and
			// d=15, b is 60.
			c = Random.Range(2,11);
			d = Random.Range(10,20);
			b = c*d;
			ProblemaContinuar.text = "Un submarino se encuentra a " + b + " metros de profundidad, si después de "+ c + " horas se encuentra al nivel del mar. Indique a que profundidad estaba en la primera hora.";
			// The position after the first hour is -b + d. For the numbers above this gives -60 +
			// 15 = -45.
			f = -1*b + (1*d);		
		}
		if(a == 1)
		{
			c = Random.Range(2,11);
			d = Random.Range(10,20);
			b = c*d;
			ProblemaContinuar.text = "Un termómetro marca -" + b +"°C, si la temperatura después de "+ c + " horas es 0°C.  Indique que temperatura tenía el termómetro en la primera hora.";
			f = -1*b + (1*d);		
		}
		if(a == 2)
		{
			c = Random.Range(2,11);
			d = Random.Range(10,20);
			b = c*d;
			ProblemaContinuar.text = "Un hombre cancela una deuda por valor de $" + b + " pesos, si cancela el total de la deuda en tan solo "+ c + " cuotas. Exprese el estado financiero del hombre después de cancelar la primera cuota.";
			f = -1*b + (1*d);	
		}
		if(a == 3)
		{
			c = Random.Range(2,11);
			d = Random.Range(10,20);
			b = c*d;
			ProblemaContinuar.text = "Un automóvil se encuentra a " + b + " Kilometros de distancia de un punto A, si después de "+ c + " horas llega al punto A. ¿En qué posición respecto al punto A se encuentra el automóvil en la primera hora de recorrido?";
			f = -1*b + (1*d);	
		}
		if(a == 4)
		{
			c = Random.Range(2,11);
			d = Random.Range(10,20);
			b = c*d;
			ProblemaContinuar.text = "Un avión se encuentra a " + b + " Kilómetros del aeropuerto, si después de "+ c + " horas ha aterrizado. Indique en que posición respecto al aeropuerto se encuentraba el avión en la primera hora.";
			f = -1*b + (1*d);
		}

		// The answer is kept in f because d is used here for the amount per hour.
		opcionesAux = new int[] {f,b-c,b*c,2*b,2*c,(2*b)+(2*c),(2*b)-(2*c),b+(2*c),b-(2*c),(2*b)+c,(2*b)-c}; 
		
		for(int i = 0; i<opcionesAux.Length; i++)
		{
			int r1 = Random.Range(0,opcionesAux.Length);
			int tem = opcionesAux[r1];
			int r2 = Random.Range(0,opcionesAux.Length);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesAux[r2] = tem;

		}

		opcionesAux[0] = f;

		int it = 0;		
		bool duplicado;
		for(int i =0; i<opcionesAux.Length; i++)
		{
			duplicado = false;
			for(int j =0; j<it; j++)
			{
				if(opcionesAux[i] == opcionesAux[j])
				{
					duplicado = true;												
					break;										
				}
			}
			if(!duplicado)
			{											
				opcionesAux[it] = opcionesAux[i];
				it++;
			}			
		}

		for(int i = 0; i<4; i++)
		{
			int r1 = Random.Range(0,4);
			int tem = opcionesAux[r1];
			int tem2 = opcionesABCD[r1];
			int r2 = Random.Range(0,4);
			opcionesAux[r1] = opcionesAux[r2];
			opcionesABCD[r1] = opcionesABCD[r2];
			opcionesAux[r2] = tem;
			opcionesABCD[r2] = tem2;

		}
		string[] ss = new string[]{"A). ","B). ","C). ","D). "};
		// The last two scenarios are given in kilometres, so their suffix is " Km.".
		string[] ms = new string[]{" m."," °C."," pesos."," Km.", " Km."};
		for(int i =0; i<4; i++)
		{
			textBotones[i].text = string.Empty + ss[i] + opcionesAux[i] + ms[a];
		}
	}
	public void Configuraciones()
	{
		PanelJuego.SetActive(false);
		PanelConfig.SetActive(true);
		// A time scale of 0 pauses the game while settings are open. Silencio, Vover and Reset set
		// it back to 1.
		Time.timeScale = 0;
	}
	public void Menu()
	{
		Controles.GetComponentInChildren<Scrollbar>().value = 0.5f;
		// Time.timeScale is global and carries over between scenes, so it is reset to 1 here.
		// Otherwise the next scene would open paused.
		SceneManager.LoadScene("Menu");
		Time.timeScale = 1;
	}

	public void Salir()	
	{
		Controles.GetComponentInChildren<Scrollbar>().value = 0.5f;
		SceneManager.LoadScene("GameOver");		
		Time.timeScale = 1;
	}

	public void Silencio()
	{
		// Turns the AudioSource on the object tagged "Canvas" on or off, then closes settings and
		// resumes play.
		GameObject a = GameObject.FindWithTag("Canvas");
		if(a.GetComponent<AudioSource>().enabled)
		{
			a.GetComponent<AudioSource>().enabled = false;
		}else
		{
			a.GetComponent<AudioSource>().enabled = true;
		}
		PanelJuego.SetActive(true);
		PanelConfig.SetActive(false);	
		Time.timeScale = 1;	
	}

	public void Vover()
	{
		PanelJuego.SetActive(true);
		PanelConfig.SetActive(false);     
		Time.timeScale = 1;
	}

	public void Reset()
	{
		Controles.GetComponentInChildren<Scrollbar>().value = 0.5f;
		// Lifts the object tagged "Player" by 3 units and turns it 180 degrees about the world Z
		// axis, then resumes play.
		GameObject a = GameObject.FindWithTag("Player");
		a.GetComponent<Transform>().position = new Vector3(a.GetComponent<Transform>().position.x,a.GetComponent<Transform>().position.y +3 , a.GetComponent<Transform>().position.z);
		a.GetComponent<Transform>().Rotate(new Vector3(0,0,180),Space.World);		
		PanelJuego.SetActive(true);
		PanelConfig.SetActive(false);     
		Time.timeScale = 1;
	}
	public void Repasar()
	{		
		// Only shows the panel and changes no other panel or time state.
		PanelRepasar.SetActive(true);
	}
}
