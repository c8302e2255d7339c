/*
 * Collects one student's stored answers from PlayerPrefs and posts them as a form submission to
 * BASE_URL. Send reads seven values under keys suffixed with Compendio.codigo. It then starts Post
 * as a coroutine, which packs the values into named form fields and waits for the request to
 * finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Formulario : MonoBehaviour {

    private string Nombre;
	private string Tema;
	private string Meta;
	private string Quiz;
	private string Evaluacion;
	private string Juicio;
	private string Comotesientes;
    [SerializeField] private string BASE_URL = "https://docs.google.com/forms/d/e/FORM_ID_PLACEHOLDER/formResponse";

    /// <summary>
    /// Each entry key must match a field of the receiving form, and each key gets one answer in
    /// parameter order.
    /// </summary>
    private IEnumerator Post(string nombre, string tema, string meta, string quiz,string evaluacion,string juicio,string comotesientes)
	{
        WWWForm form = new WWWForm();
        form.AddField("entry.1532994144", nombre);
        form.AddField("entry.1079442809", tema);
        form.AddField("entry.1752975474", meta);
        form.AddField("entry.1275522225", quiz);
        form.AddField("entry.1268682891", evaluacion);
        form.AddField("entry.633103232", juicio);
        form.AddField("entry.951510701", comotesientes);

        byte[] rawData = form.data;

        // Giving WWW a body makes it send a POST. The response is awaited but never read.
        WWW www = new WWW(BASE_URL, rawData);
        yield return www;       
    }

	public void Send() 
	{
		// GetString returns an empty string for a missing key, so answers that were never saved go
		// out as empty fields.
		Nombre = string.Empty + PlayerPrefs.GetString("nombre" + Compendio.codigo);
		Tema = string.Empty + PlayerPrefs.GetString("Temas-" + Compendio.codigo);
		Meta = string.Empty + PlayerPrefs.GetString("Autoeficacia-" + Compendio.codigo);
		Quiz = string.Empty + PlayerPrefs.GetString("Quiz-" + Compendio.codigo);
		Evaluacion = string.Empty + PlayerPrefs.GetString("Evaluacion-" + Compendio.codigo);
		Juicio = string.Empty + PlayerPrefs.GetString("Juicio-" + Compendio.codigo);
        Comotesientes = string.Empty + PlayerPrefs.GetString("ComoSientes-" + Compendio.codigo);
		        
		StartCoroutine(Post(Nombre,Tema,Meta,Quiz,Evaluacion,Juicio, Comotesientes));		
	}
}
