/*
 * Shows a message in a Text for three seconds of real time, then clears and hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MostrarMensaje : MonoBehaviour
{
    public Text Mensaje;
    public void MostrarTexto(string texto)
    {
        Mensaje.gameObject.SetActive(true);
        Mensaje.text = "" + texto;
        // Stopping the pending wait restarts the timer, so a new message gets the full three
        // seconds.
        StopAllCoroutines();
        StartCoroutine(Esperar());
    }
    IEnumerator Esperar()
    {
        yield return new WaitForSecondsRealtime(3);
        Mensaje.text = "";
        Mensaje.gameObject.SetActive(false);
    }
}
