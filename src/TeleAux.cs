/*
 * While enabled, turns the three assigned portal objects back on every frame, so they stay active.
 */
using UnityEngine;
public class TeleAux : MonoBehaviour
{
	public GameObject PortalAnterior1;
	public GameObject PortalAnterior2;
	public GameObject PortalAnterior3;
	void Update()
	{
		if (enabled == true)
		{
			PortalAnterior1.SetActive(true);
			PortalAnterior2.SetActive(true);
			PortalAnterior3.SetActive(true);
		}
	}
}
