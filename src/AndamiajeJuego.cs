/*
 * Shows shuffled encouragement and congratulation messages in one Text, and hides this panel once
 * the player acknowledges it. Start fills and shuffles both lists, then deactivates the object.
 * Other code calls Motivar or Felicitar, each cycling through its own list, and Entendido records
 * the acknowledgement in a static flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class AndamiajeJuego : MonoBehaviour {

	public Text textMensaje;
	int m=0; //Indice para los mensajes de motivacion
	int mf=0; //Indice para los mensajes de felicitacion

	/// <summary>
	/// Static, so the one value is shared by every instance and kept across scene loads; this class
	/// only ever sets it to true.
	/// </summary>
	public static bool entendido;

		
	private string[] mensajeMotivador = new string[] {};
						
	private string[] mensajeFelicitacion = new string[] {};

	public void Start()
	{
		mensajeMotivador = new string[] {"No desistas, la persevarancia dará sus frutos", 
										 "Estudiando y persistiendo, alcanzarás tus metas",
										 "Este nivel es fácil si le dedicas el tiempo necesario",
										 "Tu eres muy pil@, seguro entederás los temas de este nivel",
										 "Recuerda que si estudias y persites, este nivel te será muy fácil",
										 "La práctica hace al maestro, no te rindas",
										 "recuerda tu meta, lo lograrás", 
										 "Vamos intentalo una vez más"};
		//Permutando el array, id aleatorio para los mensajes
		for (int i = 0; i < mensajeMotivador.Length; i++) {
			// Each pass swaps two randomly chosen positions, which may be the same one, so the 8
			// messages get 8 swaps.
			int rnd = UnityEngine.Random.Range(0, mensajeMotivador.Length);
			String tempGO = mensajeMotivador[rnd];
			int rnd2 = UnityEngine.Random.Range(0, mensajeMotivador.Length);

			mensajeMotivador[rnd] = mensajeMotivador[rnd2];
			mensajeMotivador[rnd2] = tempGO;
		}


		//Mensajes de felicitacion
		mensajeFelicitacion = new string[] {"Muy Bien, sigue así", 
											"Eres muy bueno para esto, sigue así",
											"Felicitaciones, vas muy bien",
											"Eres un maestro en este tema",
											"Excelente, eres muy inteligente",
											"Continúa así, eres excelente en este tema",
											"Excelente, vas muy bien"};
		//Permutando el array, id aleatorio para los mensajes
		for (int j = 0; j < mensajeFelicitacion.Length; j++) {
			int rnd = UnityEngine.Random.Range(0, mensajeFelicitacion.Length);
			String tempGO = mensajeFelicitacion[rnd];
			int rnd2 = UnityEngine.Random.Range(0, mensajeFelicitacion.Length);

			mensajeFelicitacion[rnd] = mensajeFelicitacion[rnd2];
			mensajeFelicitacion[rnd2] = tempGO;
		}

		// Deactivating at the end of Start keeps the panel hidden until something shows it; both
		// arrays are already filled by then.
		gameObject.SetActive (false);


	}

		
	public void Motivar()
	{

		// The index wraps before it is read: after the 8th message m is 8, so the next call resets
		// it to 0 and repeats the shuffled order.
		if(m==mensajeMotivador.Length)
		{
			m=0;
		}

		textMensaje.text = string.Empty + mensajeMotivador[m];
		m=m+1;
	}

	public void Felicitar()
	{
		// Same wrap as Motivar, over the 7 congratulation messages, with its own independent
		// index.
		if(mf==mensajeFelicitacion.Length)
		{
			mf=0;
		}
		
		textMensaje.text = string.Empty + mensajeFelicitacion[mf];
		mf=mf+1;
	}


	public void Entendido()
	{
		entendido = true;
		gameObject.SetActive (false);
	}
}
