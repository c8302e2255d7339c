/*
 * Respawns the player car after it leaves this trigger volume. OnTriggerExit freezes input, the
 * camera and the car, asks FinalDelJuegoCarros for another life when none remain, and hands the
 * collider to the Wait coroutine. That coroutine hides the car, moves it to the pose of this
 * object's first child and waits until a life is available. It then shows the car again and
 * restores the camera and controls only after the motivation message, if any, sets
 * AndamiajeJuego.entendido.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class Renacer : MonoBehaviour
{
    public GameObject CamPrincipal;
    public GameObject Canvas;
    public GameObject MensajeAndamiaje;
    GameObject[] but;
    public void OnTriggerExit(Collider other)
    {

        if (other.tag == "Player")
        {
            // Every tagged button is forced back to neutral so that an axis held while leaving the
            // track does not keep steering after the respawn.
            but = GameObject.FindGameObjectsWithTag("Boton");
            for (int i = 0; i < but.Length; i++)
            {
                but[i].GetComponent<ButtonHandler>().SetAxisNeutralState();
            }
            CamPrincipal.GetComponent<DriftCamera>().enabled = false;
            Canvas.GetComponent < FinalDelJuegoCarros >().Controles.GetComponentInChildren < UnityEngine.UI.Scrollbar > ().value = 0.5f;
            Canvas.GetComponent < FinalDelJuegoCarros >().Controles.GetComponent<Canvas>().enabled = false;
            other.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);

            // With zero or negative lives, OtraVida is asked for one, and the coroutine later
            // blocks at its WaitUntil until vidas reaches 1.
            if (FinalDelJuegoCarros.vidas < 1)
            {
                Canvas.GetComponent<FinalDelJuegoCarros>().OtraVida();
            }
            StartCoroutine(Wait(other));

        }
    }
    /// <summary>
    /// Runs on this component, so it keeps going while the player's object is inactive; the
    /// realtime waits ignore Time.timeScale.
    /// </summary>
    IEnumerator Wait(Collider other)
    {
        yield return new WaitForSecondsRealtime(0.01f);
        other.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(0.01f);
        other.gameObject.SetActive(false);
        GetComponent<Transform>().GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(4.1f);
        other.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        // The car is repositioned while still inactive, so it reappears directly at the respawn
        // point.
        other.GetComponent<Transform>().position = GetComponent<Transform>().GetChild(0).position;
        other.GetComponent<Transform>().rotation = GetComponent<Transform>().GetChild(0).rotation;
        yield return new WaitUntil(() => FinalDelJuegoCarros.vidas >= 1);
		yield return new WaitForSecondsRealtime(0.1f);
		other.gameObject.SetActive(true);
        Canvas.GetComponent<Ejercicios>().ActualizarVidas();
        GetComponent<Transform>().GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSecondsRealtime(4.1f);
        other.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSecondsRealtime(0.1f);
        CamPrincipal.GetComponent<DriftCamera>().enabled = true;
        AndamiajeJuego.entendido = false;
        if (Login.Autoeficacia == true)
        {
            MensajeAndamiaje.SetActive(true);
            MensajeAndamiaje.SendMessage("Motivar");
        }
        else
        {
            AndamiajeJuego.entendido = true;
            MensajeAndamiaje.SetActive(false);
        }
        // Both branches end here; in the else branch entendido is already true, so this wait
        // returns at once.
        yield return new WaitUntil(() => (AndamiajeJuego.entendido == true));
        Canvas.GetComponent<FinalDelJuegoCarros>().Controles.GetComponent<Canvas>().enabled = true;
        Canvas.GetComponent<FinalDelJuegoCarros>().Controles.GetComponentInChildren<UnityEngine.UI.Scrollbar>().value = 0.5f;
        but = GameObject.FindGameObjectsWithTag("Boton");
        for (int i = 0; i < but.Length; i++)
        {
            but[i].GetComponent<ButtonHandler>().SetAxisNeutralState();
        }
    }
}
