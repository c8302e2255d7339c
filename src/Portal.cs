/*
 * When the player enters, switches to the final camera and hides the player, then after one real
 * second marks the game as won and loads the GameOver scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Portal : MonoBehaviour
{
    public GameObject camFinal;
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            camFinal.SetActive(true);
            StartCoroutine(Wait(other));
        }
    }

    IEnumerator Wait(Collider other)
    {
        other.gameObject.SetActive(false);
        yield return new WaitForSecondsRealtime(1);
        GameOver.JuegoSuperado = true;
        SceneManager.LoadScene("GameOver");
    }
}
