using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography; 
using System.Text;
/// <summary>
/// Handles the login screen. A fixed teacher credential opens the report scene, and student
/// credentials are checked against accounts kept in PlayerPrefs under numbered keys. A match stores
/// the account number in idest and its Autoeficacia flag in static fields for later scenes. A
/// failed attempt shows a message that Alerta hides after two seconds.
/// </summary>
public class Login : MonoBehaviour {

	public static bool Autoeficacia;
	public InputField textUsuarioEst;
	public InputField textContraEst;
	public InputField textNombreDoc;
	public InputField textContraDoc;
	public static int idest;
	public Text textMensaje;
	public string user;
	public string pass;
	public void IngresarDocente()
	{		
		if(textNombreDoc.text == "Tesis" && textContraDoc.text == "PASSWORD_PLACEHOLDER" )
		{
			SceneManager.LoadScene("Informe");
		}else
		{
			textMensaje.gameObject.SetActive(true);
			textMensaje.text = "El usuario no se encuentra registrado";
			StartCoroutine(Alerta());
		}
	}
	public void IngresarEstudiante()
	{
		bool encontrado = false;
		// Scans slots 1001 to 1099. If more than one slot matches, idest keeps the last one, and
		// an empty username or password never matches.
		for(int i = 1001; i<1100; i++)
		{
			//Una cuenta guardada sin sal conserva su contraseña como se escribio
			if(textUsuarioEst.text == PlayerPrefs.GetString("usuario" + i) && (PlayerPrefs.GetString("sal" + i) == string.Empty ? textContraEst.text : Cifrar(textContraEst.text, PlayerPrefs.GetString("sal" + i))) == PlayerPrefs.GetString("contra" + i) && textUsuarioEst.text != string.Empty && textContraEst.text != string.Empty)
				{					
					encontrado = true;
					idest = i;					
				}					
		}
		if(encontrado)
		{
			// LoadScene finishes on a later frame, so the flag set below is ready before Menu
			// starts.
			SceneManager.LoadScene("Menu");

			if(PlayerPrefs.GetInt("Autoeficacia" + idest) == 1)
			{
				Autoeficacia = true;
			}else
			{
				Autoeficacia = false;
			}
		}else
		{
			textMensaje.gameObject.SetActive(true);
			textMensaje.text = "El usuario no se encuentra registrado";
			StartCoroutine(Alerta());
		}	
		
	}
	//La contraseña se guarda derivada con PBKDF2 y la sal del estudiante, nunca en texto plano
	public static string Cifrar(string contra, string sal)
	{
		// 100000 HMAC-SHA256 rounds give 32 bytes, which Base64 turns into the 44-character string
		// compared with "contra"+i.
		return System.Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(contra), Encoding.UTF8.GetBytes(sal), 100000, HashAlgorithmName.SHA256, 32));
	}
	public void Salir()
	{
		Application.Quit();		
	}
	public void Registrar()
	{
		SceneManager.LoadScene("Registrar");
	}

	IEnumerator Alerta()
	{
		// Uses real time so the message still hides while Time.timeScale is 0.
		yield return new WaitForSecondsRealtime(2);
		textMensaje.gameObject.SetActive(false);	
	}
}
