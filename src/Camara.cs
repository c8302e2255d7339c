/*
 * Drives the start of play and camera switching from UI calls. The player control canvas stays
 * hidden until Empezar hides the intro panel and final camera and shows the player panel and
 * player. CambiarCamara rotates among three cameras.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class Camara : MonoBehaviour
{
    public GameObject cam1, cam2, cam3,camFinal, PanelInicial, PanelPlayer, ControlPlayer,Player;

    // Start is called before the first frame update
    void Start()
    {
        ControlPlayer.GetComponent<Canvas>().enabled = false;
    }
    public void Empezar()
    {
        ControlPlayer.GetComponent<Canvas>().enabled = true;
        camFinal.SetActive(false);
        PanelPlayer.SetActive(true);
        PanelInicial.SetActive(false);
        Player.SetActive(true);
    }
    public void CambiarCamara()
    {
        // Cycles cam1 to cam2 to cam3 and back to cam1. If none of the three is active, nothing
        // changes.
        if (cam1.activeInHierarchy)
        {
            cam1.SetActive(false);
            cam2.SetActive(true);

        }
        else if(cam2.activeInHierarchy)
        {
            cam2.SetActive(false);
            cam3.SetActive(true);
        }
        else if(cam3.activeInHierarchy)
        {
            cam3.SetActive(false);
            cam1.SetActive(true);
        }
    }
}
