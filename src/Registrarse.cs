/*
 * Registers a new local account in PlayerPrefs. After the form passes its checks, it scans slots
 * 1001 to 1099 for a duplicate username and for the first free slot. It then stores the name,
 * username, salt and hashed password under keys ending in that slot number. Success or failure is
 * shown as a message, and then the Login scene is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Registrarse : MonoBehaviour
{
	/// <summary>
	/// Dropdown caption that marks the new user as self-efficacious; it is compared as exact text
	/// when registering.
	/// </summary>
	public string GradoAutoeficaz;
	public InputField textnombre;
	public InputField textusuario;
	public Dropdown grado;
	public InputField textcontra;
	public InputField textcontra2;
	public Text textMensaje;
	public void RealizarRegistro()
	{
		// All four checks must pass: the two passwords match, the username and name are not empty,
		// and the dropdown shows something other than its caption "GRADO".
		if (textcontra.text == textcontra2.text && textusuario.text != string.Empty && textnombre.text != string.Empty && grado.captionText.text != "GRADO")
		{
			bool noregistrado = false;
			// Counts slots without a matching username. A match sets it to -100, so even 98 later
			// increments leave it negative; it reaches 99 only when none of the 99 slots matches.
			int noexistencia = 0;
			int posicion = 0;
			//Añade el nuevo regristro desde la posicion 1001 a un valor maximo de 1100
			for (int i = 1001; i < 1100; i++)
			{
				if (textusuario.text == PlayerPrefs.GetString("usuario" + i) && textusuario.text != string.Empty)
				{
					noexistencia = -100;
				}
				else
				{
					noexistencia++;
					// A slot counts as free only when both its username and password keys are
					// empty; the flag keeps the first such slot.
					if (PlayerPrefs.GetString("usuario" + i) == string.Empty && PlayerPrefs.GetString("contra" + i) == string.Empty && noregistrado == false)
					{
						posicion = i;
						noregistrado = true;
					}
				}
			}
			if (noexistencia == 99 && noregistrado)
			{
				PlayerPrefs.SetString("nombre" + posicion, textnombre.text);
				PlayerPrefs.SetString("usuario" + posicion, textusuario.text);
				// A fresh GUID salt is made for each account, stored under the slot, and passed to
				// Login.Cifrar together with the password.
				string sal = System.Guid.NewGuid().ToString();
				PlayerPrefs.SetString("sal" + posicion, sal);
				PlayerPrefs.SetString("contra" + posicion, Login.Cifrar(textcontra.text, sal));
				// "registrados" records the slot just used, and Login.idest points the session at
				// the new account.
				PlayerPrefs.SetInt("registrados", posicion);
				Login.idest = posicion;

				if (grado.captionText.text == GradoAutoeficaz)
				{
					PlayerPrefs.SetInt("Autoeficacia" + Login.idest, 1);
				}
				else
				{
					PlayerPrefs.SetInt("Autoeficacia" + Login.idest, 0);
				}
				textMensaje.text = "El usuario " + textusuario.text + " se ha registrado con exito";
				StartCoroutine(Empezar());
			}
			else
			{
				textMensaje.text = "Intentalo nuevamente";
				StartCoroutine(Empezar());
			}
		}
		else
		{
			textMensaje.text = "Intentalo nuevamente";
			StartCoroutine(Empezar());
		}
	}
	/// <summary>
	/// Shows the message for 4 real-time seconds, unaffected by Time.timeScale, then hides it and
	/// loads Login; success and failure both end here.
	/// </summary>
	IEnumerator Empezar()
	{
		textMensaje.gameObject.SetActive(true);
		yield return new WaitForSecondsRealtime(4);
		textMensaje.gameObject.SetActive(false);
		SceneManager.LoadScene("Login");
	}
	public void Volver()
	{
		SceneManager.LoadScene("Login");
	}
}
