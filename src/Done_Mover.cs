/*
 * Gives the body a constant velocity along its forward direction at spawn.
 */
using UnityEngine;

public class Done_Mover : MonoBehaviour
{
	public float speed;

	void Start ()
	{
		GetComponent<Rigidbody>().velocity = transform.forward * speed;
	}
}
