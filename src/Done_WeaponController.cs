/*
 * Spawns a shot and plays its sound every fireRate seconds, starting after delay.
 */
using UnityEngine;

public class Done_WeaponController : MonoBehaviour
{
	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;
	public float delay;
	
	void Start () {
		// The method is looked up by its name string, so renaming Fire stops the repeated calls.
		InvokeRepeating ("Fire", delay, fireRate);
	}
	
	void Fire () {
		Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
		GetComponent<AudioSource>().Play ();
	}
}
