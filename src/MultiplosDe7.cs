/*
 * Fills twenty floor tiles with random numbers, fifteen of them multiples of 7 and five not,
 * shuffles them, and writes each value onto its tile's TextMesh. Start gathers the inspector tile
 * fields into an array before ValoresPiso runs. Disminuir counts down the multiples still to be
 * taken and opens the exit when the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplosDe7 : MonoBehaviour
{
    public Text textEnunciado;

    public GameObject Piso000;
    public GameObject Piso001;
    public GameObject Piso002;
    public GameObject Piso003;
    public GameObject Piso004;
    public GameObject Piso005;
    public GameObject Piso006;
    public GameObject Piso007;
    public GameObject Piso008;
    public GameObject Piso009;
    public GameObject Piso010;
    public GameObject Piso011;
    public GameObject Piso012;
    public GameObject Piso013;
    public GameObject Piso014;
    public GameObject Piso015;
    public GameObject Piso016;
    public GameObject Piso017;
    public GameObject Piso018;
    public GameObject Piso019;
    GameObject[] Piso;
    int[] validos;
    public GameObject Puerta;
    public GameObject Portal;

    /// <summary>
    /// Starts equal to the number of tiles that get a multiple of 7, so the exit opens after
    /// fifteen calls to Disminuir.
    /// </summary>
    int multiplos = 15;

    void Start()
    {
        Piso = new GameObject[]{Piso000,Piso001,Piso002,Piso003,Piso004,Piso005,Piso006,Piso007,Piso008,Piso009,Piso010,Piso011,Piso012,Piso013,Piso014,Piso015,Piso016,Piso017,Piso018,Piso019 };
        validos = new int[Piso.Length];
        ValoresPiso();
    }
    void ValoresPiso()
    {
        for (int i = 0; i < validos.Length; i++)
        {
            if (i<15)
            {
                validos[i] = 7 * Random.Range(Ejercicios.limInf, Ejercicios.limSup + 1);
            }
            else
            {
                // Random.Range with ints excludes its upper bound, so the offset is 1 to 6 and the
                // value is never a multiple of 7; for example, k = 2 with offset 3 gives 17.
                validos[i] = 7 * Random.Range(Ejercicios.limInf, Ejercicios.limSup + 1) + Random.Range(1,7);
            }
        }
        // Twenty random pair swaps mix the decoys in among the multiples, so a tile's position
        // says nothing about its value.
        for (int i = 0; i < Piso.Length; i++)
        {
            int a = Random.Range(0, Piso.Length);
            int aux = validos[a];
            int b = Random.Range(0, Piso.Length);
            validos[a] = validos[b];
            validos[b] = aux;
        }
        for (int i = 0; i < validos.Length; i++)
        {
            Piso[i].GetComponentInChildren<TextMesh>().text = "" + validos[i];
        }
    }

    public void Disminuir()
    {
        multiplos--;
        if (multiplos == 0)
        {
            Portal.SetActive(true);
            textEnunciado.text = "Ingresa al portal";
            Puerta.GetComponent<Animator>().enabled = true;
        }
    }
}
