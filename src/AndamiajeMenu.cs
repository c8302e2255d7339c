/*
 * Shows a hint panel for the menu step that matches the player's saved progress, with wording that
 * depends on Login.Autoeficacia, and fades it out when acknowledged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class AndamiajeMenu : MonoBehaviour {

	public int key;
	
	public Text textNivel;

	void Start()
	{
		gameObject.GetComponent<Animator> ().enabled = false;

		gameObject.SetActive (false);

		//Que salga por unica vez
		if (PlayerPrefs.GetInt ("Avance"+Login.idest) == 0 && key == 1) {
			gameObject.SetActive (true);
		}




		// Otherwise the panel appears only when its key equals the stored progress; for example,
		// progress 3 shows panels with key 3.
		if(PlayerPrefs.GetInt("Avance"+Login.idest)==key)
		{
			gameObject.SetActive(true);
		}

		if(Login.Autoeficacia)
		{
			textNivel.text ="Para superar este reto, empieza seleccionando el nivel de dificultad que deseas enfrentar";
		}
		else
		{
			textNivel.text ="Para superar este reto, empieza seleccionando un nivel de dificultad";
		}


		
	}

	public void Entendido()
	{
		gameObject.GetComponent<Animator> ().enabled = true;
		StartCoroutine (Desactivar ());
	
	}

	IEnumerator Desactivar()
	{
		// A realtime wait ignores Time.timeScale, so the panel hides after two real seconds even
		// when the scale is zero.
		yield return new WaitForSecondsRealtime(2);
		gameObject.SetActive (false);

		
	}
}
