/*
 * Moves the player between portal pairs after a correct answer and counts laps. A player entering
 * while Ejercicios.RptaCorrecta is true sets inside, and the next Update runs Teletransportar.
 * That method swaps which portals are active, copies PortalB's pose to the player, reloads the
 * exercise and, on the final portal, counts a lap. A wrong answer instead disables the parent
 * collider for one realtime second before a new exercise is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Teletransportacion : MonoBehaviour
{
    public GameObject Canvas;
    bool inside = false;
    Transform subject;
	public GameObject PortalB_Anterior;
	public Transform PortalB;
	public GameObject PortalA_siguiente;
    public bool final;

    // Update is called once per frame
    void Update()
    {
        if (inside)
        {
            Teletransportar();
        }
    }
    void OnTriggerEnter(Collider trig)
    {
        if (trig.tag == "Player" && Ejercicios.RptaCorrecta == true)
        {
            subject = trig.transform;
            inside = true;
            GetComponentInChildren<AudioSource>().Stop();
        }
        else if (trig.tag == "Player" && Ejercicios.RptaCorrecta == false)
        {
            GetComponentInParent<MeshCollider>().enabled = false;
            GetComponentInChildren<AudioSource>().Stop();
            StartCoroutine(Wait());
        }
    }
	void Teletransportar()
	{
        Canvas.GetComponent<Ejercicios>().ActualizarPuntos();
        subject.GetComponent<MeshCollider>().enabled = false;
		PortalB_Anterior.SetActive(false);
        gameObject.SetActive(false);
		PortalB.gameObject.SetActive(true);
		PortalA_siguiente.SetActive(true);
		subject.position = PortalB.position;
		subject.rotation = PortalB.rotation;
        subject.GetComponent<MeshCollider>().enabled = true;
        // Only the roll is cleared, so the pitch and yaw from the destination are kept.
        if (subject.rotation.z != 0)
        {
            Debug.Log("Girando en Z");
            subject.rotation = Quaternion.Euler(subject.rotation.eulerAngles.x, subject.rotation.eulerAngles.y, 0);
        }
        inside = false;
        Canvas.GetComponent<Ejercicios>().Start();
		if (final == true)
		{
            // The portal is reactivated first so that IndicarVueltas can start the Final coroutine
            // on it, because coroutines do not start on inactive objects.
            gameObject.SetActive(true);
            FinalDelJuegoCarros.vueltas++;
            Canvas.GetComponent<Ejercicios>().CambiarNumVueltas();
			IndicarVueltas();
		}
        Canvas.GetComponent<Ejercicios>().CambiarTexturas(-1);
    }
    IEnumerator Wait()
    {
        yield return new WaitForSecondsRealtime(1);
        GetComponentInParent<MeshCollider>().enabled = true;
        Canvas.GetComponent<Ejercicios>().Start();
        Canvas.GetComponent<Ejercicios>().CambiarTexturas(-1);
    }
    void IndicarVueltas()
    {
        GameObject mos = GameObject.FindWithTag("Canvas");
        // Example: with vueltasTotal 3, vueltas 2 gives 1 and shows "ultima vuelta"; vueltas 3
        // gives 0 and ends the game.
        int vnot = FinalDelJuegoCarros.vueltasTotal - FinalDelJuegoCarros.vueltas;
        string msm = string.Empty;
        if (vnot > 1)
        {
            msm = "Quedan " + vnot + " vueltas";
            gameObject.SetActive(false);
        }
        else if (vnot == 1)
        {
            msm = "ultima vuelta";
            gameObject.SetActive(false);
        }
        else if (vnot < 1)
        {
            msm = "Final";
            StartCoroutine(Final());
        }
        mos.GetComponent<MostrarMensaje>().MostrarTexto(msm);
    }
    IEnumerator Final()
    {
        yield return new WaitForSecondsRealtime(3);
        SceneManager.LoadScene("GameOver");
        // LoadScene completes on the next frame, so this flag is already set when the GameOver
        // scene starts.
        GameOver.JuegoSuperado = true;
    }

}
