/*
 * Judges a floor tile by the number on its TextMesh when the player enters it. A non-multiple of 7
 * turns off the tile's and the corridors' colliders and removes the tile. A multiple adds its
 * value to the score, refreshes the canvas, and counts down MultiplosDe7 on corredor1. In both
 * cases the corridor colliders return two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultiplosDe7Hexagonos : MonoBehaviour
{
    public GameObject corredor1;
    public GameObject corredor2;

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            // Convert.ToInt32 throws if the text is not an integer, so the tile must still show
            // the number ValoresPiso wrote.
            if (System.Convert.ToInt32(gameObject.GetComponentInChildren<TextMesh>().text) % 7 != 0)
            {
                gameObject.GetComponentInParent<MeshCollider>().enabled = false;
                corredor1.GetComponent<MeshCollider>().enabled = false;
                corredor2.GetComponent<MeshCollider>().enabled = false;

                Destroy(gameObject);
            }
            else
            {
                FinalJuegoSoldier.puntosSoldier += System.Convert.ToInt32(gameObject.GetComponentInChildren<TextMesh>().text);
                GameObject canvas = GameObject.FindWithTag("Canvas");
                canvas.GetComponent<FinalJuegoSoldier>().ActualizarPuntos();
                corredor1.GetComponent<MultiplosDe7>().Disminuir();
                Destroy(gameObject);

            }
            // The tile is destroyed, so Wait runs on the corridor, which stays.
            corredor1.GetComponent<MultiplosDe7>().StartCoroutine(Wait());
        }
    }
    IEnumerator Wait()
    {
        // The wait uses real-time seconds, so it ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(2);
        corredor1.GetComponent<MeshCollider>().enabled = true;
        corredor2.GetComponent<MeshCollider>().enabled = true;
    }
}
