/*
 * Shows exactly one review panel, chosen from the topic statics of the two games, and lets buttons
 * switch panels or close the review.
 */
using UnityEngine;
public class Repasar : MonoBehaviour
{
	int p;
	public GameObject PMultiplos;
	public GameObject PAdicion;
	public GameObject PSustraccion;
	public GameObject PMultiplicacion;
	public GameObject PDivision;
	GameObject[] PRepaso;
	void Start()
	{
		// Index order matches PRepaso: a non-empty Stemas picks 0 (PMultiplos), and any unmatched
		// Ctemas, including addition, falls through to 1.
		if (FinalJuegoSoldier.Stemas!= string.Empty)
		{
			p = 0;
		}
		else if (FinalDelJuegoCarros.Ctemas== "División de Enteros")
		{
			p = 4;
		}
		else if (FinalDelJuegoCarros.Ctemas == "Multiplicación de Enteros")
		{
			p = 3;
		}
		else if (FinalDelJuegoCarros.Ctemas == "Sustracción de Enteros")
		{
			p = 2;
		}
		else
		{
			p = 1;
		}
		PRepaso = new GameObject[] { PMultiplos, PAdicion, PSustraccion, PMultiplicacion, PDivision };
		for (int i = 0; i < PRepaso.Length; i++)
		{
			PRepaso[i].SetActive(false);
		}
		PRepaso[p].SetActive(true);
	}
	/// <summary>
	/// v must be between 0 and 4, and Start must already have filled PRepaso.
	/// </summary>
	public void ActivarPanel(int v)
	{
		for (int i = 0; i < PRepaso.Length; i++)
		{
			PRepaso[i].SetActive(false);
		}
		PRepaso[v].SetActive(true);
	}
	public void CerrarRepaso()
	{
		gameObject.SetActive(false);
	}
}
