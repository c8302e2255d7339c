/*
 * Button handler that stores this item's code in the static Compendio.codigo before asking the
 * Canvas-tagged object's Compendio to show details.
 */
using UnityEngine;
public class VerProgreso : MonoBehaviour
{
	public int codAux;
	public void Detalle_De_Estudiante()
	{
		Compendio.codigo = codAux;
		GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
		canvas.GetComponent<Compendio>().VerDetalle();
	}
}
