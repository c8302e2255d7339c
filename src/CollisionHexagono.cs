/*
 * While an object tagged Player stays in contact, it is parented under this object so it moves
 * with it.
 */
using UnityEngine;

public class CollisionHexagono : MonoBehaviour
{
    public void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag=="Player")
        {
            other.gameObject.GetComponent<Transform>().SetParent(gameObject.transform);
        } 
    }
}
