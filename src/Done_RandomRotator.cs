/*
 * Gives the body a random spin at start, scaled by tumble.
 */
using UnityEngine;

public class Done_RandomRotator : MonoBehaviour
{
	public float tumble;

	void Start ()
	{
		GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * tumble;
	}
}
