/*
 * Shows eight welcome panels one at a time. Start displays the first panel, Continuar switches to
 * the panel at a given index, and IrLogin opens the Login scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Bienvenida : MonoBehaviour {

	public GameObject Bienvenido1;
	public GameObject Bienvenido2;
	public GameObject Bienvenido3;
	public GameObject Bienvenido4;
	public GameObject Bienvenido5;
	public GameObject Bienvenido6;
	public GameObject Bienvenido7;
	public GameObject Bienvenido8;

	GameObject[] paneles = new GameObject[] {};
	void Start ()
	{
		paneles = new GameObject[] {Bienvenido1,Bienvenido2,Bienvenido3,Bienvenido4,Bienvenido5,Bienvenido6,Bienvenido7,Bienvenido8};

		for(int i=0; i<paneles.Length;i++)
		{
			paneles[i].SetActive(false);
		}
		paneles[0].SetActive(true);
	}

	public void Continuar(int bienvenido)
	{
		for(int i=0; i<paneles.Length;i++)
		{
			paneles[i].SetActive(false);
		}
		// The argument is a zero-based index into paneles, so 0 shows Bienvenido1 and 7 shows
		// Bienvenido8.
		paneles[bienvenido].SetActive(true);
	}


	public void IrLogin()
	{
		SceneManager.LoadScene("Login");
	}

}
