/*
 * While enabled, deactivates six assigned portal objects every frame, so anything that turns them
 * on is undone on the next frame.
 */
using UnityEngine;
public class TeleAux3 : MonoBehaviour
{
	public GameObject PortalAnterior3;
	public GameObject PortalAnterior4;
	public GameObject PortalAnterior5;
	public GameObject PortalAnterior6;
	public GameObject PortalAnterior7;
	public GameObject PortalAnterior8;

	void Update()
	{
		if (enabled == true)
		{
			// An unassigned field throws here and skips the SetActive calls after it.
			PortalAnterior3.SetActive(false);
			PortalAnterior4.SetActive(false);
			PortalAnterior5.SetActive(false);
			PortalAnterior6.SetActive(false);
			PortalAnterior7.SetActive(false);
			PortalAnterior8.SetActive(false);
		}
	}
}
