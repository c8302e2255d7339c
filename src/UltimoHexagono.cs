/*
 * Detaches the player from this object when their collision contact ends.
 */
using UnityEngine;

public class UltimoHexagono : MonoBehaviour
{
    public void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<Transform>().SetParent(null);
        }
    }
}
