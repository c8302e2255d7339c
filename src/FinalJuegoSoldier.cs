/*
 * Runs the soldier game's on-screen counters and its pause/settings panels. It shows the static
 * lives, points and name, switches between the play and settings panels while stopping or resuming
 * game time, and leaves for the menu or game-over scene. The static fields are shared with other
 * code that changes them, so ActualizarPuntos has to be called to refresh the labels after a
 * change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class FinalJuegoSoldier : MonoBehaviour 
{	
	public static int vidasSoldier;
	public static int puntosSoldier;
	public static string nombreSoldier;
	public static string Stemas;
	public GameObject PanelJuego;
	public GameObject PanelConfig;
	public GameObject PanelControles;
	public GameObject PanelRepasar;
	GameObject[] but;
	public Text textVidas;
	public Text textNomnbre;
	public Text textPuntos;

	void Start () 
	{
		// Every object tagged "Boton" must carry a ButtonHandler, and each is put back to its
		// neutral axis state when the scene starts.
		but = GameObject.FindGameObjectsWithTag("Boton");
		for(int i =0; i<but.Length; i++)
		{
			but[i].GetComponent<ButtonHandler>().SetAxisNeutralState();
		}		
		// The labels show the statics as they were on entry; the reset to 0 points and 4 lives
		// below only shows up once ActualizarPuntos runs.
		textVidas.text = "x" + vidasSoldier.ToString();
		textPuntos.text = string.Empty + puntosSoldier + " pts.";
		textNomnbre.text = string.Empty + nombreSoldier;
		puntosSoldier = 0;
		vidasSoldier = 4;
	}

	public void Configuraciones()
	{
		PanelControles.GetComponent<Canvas>().enabled = false;
		PanelJuego.SetActive(false);
		PanelConfig.SetActive(true);
		// A timeScale of 0 freezes time-scaled updates while settings are open; Vover and Silencio
		// set it back to 1.
		Time.timeScale = 0;
	}
	public void Menu()
	{
		SceneManager.LoadScene("Menu");
	}
	public void Salir()	
	{
		PanelJuego.SetActive(true);
		PanelConfig.SetActive(false);
		SceneManager.LoadScene("GameOver");		
	}
	public void Silencio()
	{
		// Needs an object tagged "Canvas" with an AudioSource. Enabling or disabling that source
		// turns the sound on or off, and the method then returns to play the same way Vover does.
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
		PanelControles.GetComponent<Canvas>().enabled = true;
		Time.timeScale = 1;	
	}
	public void Vover()
	{   
		PanelControles.GetComponent<Canvas>().enabled = true;
		PanelJuego.SetActive(true);
		PanelConfig.SetActive(false);     
		Time.timeScale = 1;
	}
	public void ActualizarPuntos()
	{
		textPuntos.text = string.Empty + puntosSoldier + " pts.";
		textVidas.text = "x" + vidasSoldier.ToString();
	}

	public void Repasar()
	{		
		PanelRepasar.SetActive(true);
	}


}
