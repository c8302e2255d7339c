/*
 * While enabled, deactivates the two assigned portal objects every frame, keeping them hidden.
 */
using UnityEngine;
public class TeleAux2 : MonoBehaviour
{
	public GameObject PortalAnterior3;
	public GameObject PortalAnterior4;
	void Update()
	{
		if (enabled == true)
		{
			PortalAnterior3.SetActive(false);
			PortalAnterior4.SetActive(false);
		}
	}
}
