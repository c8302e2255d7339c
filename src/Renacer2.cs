/*
 * Respawns the player when it enters this trigger: it restores the children of the saved
 * checkpoint cube, hides the player, and moves it to that cube, ending the game as lost if no
 * lives remain. The Wait coroutine then re-enables the corridor colliders and waits for a life. It
 * revives the player at the cost of that life and keeps the controls panel hidden until
 * AndamiajeJuego.entendido is true, showing a motivation message first when Login.Autoeficacia is
 * set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Renacer2 : MonoBehaviour
{
    public GameObject corredor1;
    public GameObject corredor2;
    public GameObject MensajeAndamiaje;
    /// <summary>
    /// This field is static, so it is shared by every instance and reset to 0 by each Start; it
    /// indexes Cube and must stay between 0 and 6.
    /// </summary>
    public static int posicionSalvada;
    public static int[] puntosAux = new int[7];
    public GameObject Cube1;
    public GameObject Cube2;
    public GameObject Cube3;
    public GameObject Cube4;
    public GameObject Cube5;
    public GameObject Cube6;
    public GameObject Cube7;
    GameObject[] Cube;
    GameObject[] but;

    // Start is called before the first frame update
    void Start()
    {
        posicionSalvada = 0;

        Cube = new GameObject[] { Cube1, Cube2, Cube3, Cube4, Cube5, Cube6,Cube7 };
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Every Boton-tagged handler is set to neutral, so a virtual button held when the
            // trigger fires does not keep driving input.
            but = GameObject.FindGameObjectsWithTag("Boton");
            for (int i = 0; i < but.Length; i++)
            {
                but[i].GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler>().SetAxisNeutralState();
            }
            // Detaching the player keeps it from moving with, or being destroyed along with, the
            // object it was parented to.
            other.gameObject.GetComponent<Transform>().SetParent(null);

            
            for (int i = 0; i < Cube[posicionSalvada].transform.childCount; i++)
            {
                Cube[posicionSalvada].GetComponent<Transform>().GetChild(i).gameObject.SetActive(true);
            }
            other.gameObject.SetActive(false);
            other.gameObject.GetComponent<Transform>().SetParent(null);

            // The player takes the checkpoint cube's position but this trigger's rotation.
            other.GetComponent<Transform>().position = Cube[posicionSalvada].GetComponent<Transform>().position;
            other.GetComponent<Transform>().rotation = GetComponent<Transform>().rotation;
            other.gameObject.GetComponent<Transform>().SetParent(null);

            // With fewer than one life, the player stays hidden and the GameOver scene reports a
            // loss.
            if (FinalJuegoSoldier.vidasSoldier<1)
            {
                GameOver.JuegoSuperado = false;
                SceneManager.LoadScene("GameOver");
            }
            StartCoroutine(Wait(other));
        }
    }

    IEnumerator Wait(Collider other)
    {
        // The flag is cleared before the waits, so the final WaitUntil holds until entendido is
        // set true again.
        AndamiajeJuego.entendido = false;
        yield return new WaitForSecondsRealtime(3);
        corredor1.GetComponent<MeshCollider>().enabled = true;
        corredor2.GetComponent<MeshCollider>().enabled = true;
        yield return new WaitUntil(() => FinalJuegoSoldier.vidasSoldier >= 1);
        other.gameObject.SetActive(true);
        // The life is spent only after the player reappears, so a player revived with 1 life is
        // left with 0.
        FinalJuegoSoldier.vidasSoldier -= 1;
        GameObject canvas = GameObject.FindWithTag("Canvas");
        canvas.GetComponent<FinalJuegoSoldier>().ActualizarPuntos();
        canvas.GetComponent<FinalJuegoSoldier>().PanelControles.SetActive(false);

        // Without Autoeficacia, the acknowledgement is granted at once and the controls return
        // with no message.
        if (Login.Autoeficacia)
        {
            MensajeAndamiaje.SetActive(true);
            MensajeAndamiaje.SendMessage("Motivar");
        }
        else
        {
            AndamiajeJuego.entendido = true;
            MensajeAndamiaje.SetActive(false);
        }
        yield return new WaitUntil(() => AndamiajeJuego.entendido == true);
        canvas.GetComponent<FinalJuegoSoldier>().PanelControles.SetActive(true);
        but = GameObject.FindGameObjectsWithTag("Boton");
        for (int i = 0; i < but.Length; i++)
        {
            but[i].GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler>().SetAxisNeutralState();
        }
        other.gameObject.GetComponent<Transform>().SetParent(null);
    }
}
