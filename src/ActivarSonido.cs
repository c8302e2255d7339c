/*
 * Plays this object's AudioSource while a Player-tagged collider is inside its trigger, and stops
 * it when that collider leaves.
 */
using UnityEngine;

public class ActivarSonido : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
		   GetComponent<AudioSource>().Play();
		}
	}
	
	 void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
		 GetComponent<AudioSource>().Stop();
		}
	}
	
	
}
