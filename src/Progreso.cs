/*
 * Hides this object unless key is 1 or Menu.Habilitar_todo is set, and reactivates it once the
 * saved Avance for Login.idest reaches key. Indicar_Nivel copies key into the shared static Nivel.
 */
using UnityEngine;

public class Progreso : MonoBehaviour
{
    public int key;
    public static int Nivel;
    // Start is called before the first frame update
    void Start()
    {
        if (key != 1 && !Menu.Habilitar_todo)
        {
            gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Avance" + Login.idest) >= key)
        {
            gameObject.SetActive(true);
        }
    }

    public void Indicar_Nivel(){
        Nivel = key;
    }
}
