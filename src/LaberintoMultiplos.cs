/*
 * Builds a maze of 66 floor tiles in which a randomly laid path shows multiples of 3, and every
 * other tile shows a non-multiple with its collider switched off. Start gathers the inspector
 * tiles into Piso in index order. ValoresPiso then marks the path in validos and writes a number
 * on each tile, adding every path value to Renacer2.puntosAux at index laberinto. A player
 * collision reported to this object clears the player's parent.
 */
using UnityEngine;

public class LaberintoMultiplos : MonoBehaviour
{
    public int laberinto;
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
    public GameObject Piso020;
    public GameObject Piso021;
    public GameObject Piso022;
    public GameObject Piso023;
    public GameObject Piso024;
    public GameObject Piso025;
    public GameObject Piso026;
    public GameObject Piso027;
    public GameObject Piso028;
    public GameObject Piso029;
    public GameObject Piso030;
    public GameObject Piso031;
    public GameObject Piso032;
    public GameObject Piso033;
    public GameObject Piso034;
    public GameObject Piso035;
    public GameObject Piso036;
    public GameObject Piso037;
    public GameObject Piso038;
    public GameObject Piso039;
    public GameObject Piso040;
    public GameObject Piso041;
    public GameObject Piso042;
    public GameObject Piso043;
    public GameObject Piso044;
    public GameObject Piso045;
    public GameObject Piso046;
    public GameObject Piso047;
    public GameObject Piso048;
    public GameObject Piso049;
    public GameObject Piso050;
    public GameObject Piso051;
    public GameObject Piso052;
    public GameObject Piso053;
    public GameObject Piso054;
    public GameObject Piso055;
    public GameObject Piso056;
    public GameObject Piso057;
    public GameObject Piso058;
    public GameObject Piso059;
    public GameObject Piso060;
    public GameObject Piso061;
    public GameObject Piso062;
    public GameObject Piso063;
    public GameObject Piso064;
    public GameObject Piso065;    

    GameObject[] Piso;
    /// <summary>
    /// One entry per tile: 1 for the path and 0 otherwise. Start replaces it with a fresh array
    /// sized to Piso.
    /// </summary>
    public int[] validos;

    int posicion;
    int valor5;
    int valor6;

    // Start is called before the first frame update
    void Start()
    {
        // Every Piso field must be assigned in the inspector, since ValoresPiso reads components
        // from each tile.
        Piso = new GameObject[66];
        Piso[0] = Piso000; 
        Piso[1] = Piso001; 
        Piso[2] = Piso002; 
        Piso[3] = Piso003; 
        Piso[4] = Piso004; 
        Piso[5] = Piso005; 
        Piso[6] = Piso006;
        Piso[7] = Piso007;
        Piso[8] = Piso008;
        Piso[9] = Piso009;
        Piso[10] = Piso010;
        Piso[11] = Piso011;
        Piso[12] = Piso012;
        Piso[13] = Piso013;
        Piso[14] = Piso014;
        Piso[15] = Piso015;
        Piso[16] = Piso016;
        Piso[17] = Piso017;
        Piso[18] = Piso018;
        Piso[19] = Piso019;
        Piso[20] = Piso020;
        Piso[21] = Piso021;
        Piso[22] = Piso022;
        Piso[23] = Piso023;
        Piso[24] = Piso024;
        Piso[25] = Piso025;
        Piso[26] = Piso026;
        Piso[27] = Piso027;
        Piso[28] = Piso028;
        Piso[29] = Piso029;
        Piso[30] = Piso030;
        Piso[31] = Piso031;
        Piso[32] = Piso032;
        Piso[33] = Piso033;
        Piso[34] = Piso034;
        Piso[35] = Piso035;
        Piso[36] = Piso036;
        Piso[37] = Piso037;
        Piso[38] = Piso038;
        Piso[39] = Piso039;
        Piso[40] = Piso040;
        Piso[41] = Piso041;
        Piso[42] = Piso042;
        Piso[43] = Piso043;
        Piso[44] = Piso044;
        Piso[45] = Piso045;
        Piso[46] = Piso046;
        Piso[47] = Piso047;
        Piso[48] = Piso048;
        Piso[49] = Piso049;
        Piso[50] = Piso050;
        Piso[51] = Piso051;
        Piso[52] = Piso052;
        Piso[53] = Piso053;
        Piso[54] = Piso054;
        Piso[55] = Piso055;
        Piso[56] = Piso056;
        Piso[57] = Piso057;
        Piso[58] = Piso058;
        Piso[59] = Piso059;
        Piso[60] = Piso060;
        Piso[61] = Piso061;
        Piso[62] = Piso062;
        Piso[63] = Piso063;
        Piso[64] = Piso064;
        Piso[65] = Piso065;
        

        validos = new int[Piso.Length];        
        ValoresPiso();
    }

    void ValoresPiso(){        
        // The path starts on one of tiles 0 to 4, since the upper bound is excluded.
        posicion = Random.Range(0,5);

        // posicion always stays ahead of i, so the loop meets each path tile in order, marks it,
        // and moves posicion 5 or 6 further on. The walk ends once posicion passes 65.
        for(int i = 0; i < Piso.Length;i++){
            if(i == posicion){
                validos[i] = 1;
                // Multiples of 11 always step +6, and indices 5 past a multiple of 11 always step
                // +5; others step 5 or 6 at random. Example: starting at 0 gives 0, 6, then 11 or
                // 12; from 11 the next is 17.
                if(posicion == 0 || posicion == 11 || posicion == 22 || posicion == 33 || posicion == 44 || posicion == 55){
                    posicion = posicion + 6;
                }else if(posicion == 5 || posicion == 16 || posicion == 27 || posicion == 38 || posicion == 49 || posicion == 60){
                    posicion = posicion + 5;
                }else{
                    posicion = posicion + Random.Range(5, 7);
                }
            }else{
                validos[i] = 0;
            }
        }

        for(int i = 0; i < Piso.Length; i++){
            if(validos[i] == 0){
                // An off-path value is 3k plus 1 or 2, never a multiple of 3; for example, k = 4
                // gives 13 or 14. Its collider is then disabled.
                int valor = Random.Range(Ejercicios.limInf, Ejercicios.limSup + 1) * 3 + Random.Range(1,3);
                Piso[i].GetComponentInChildren<TextMesh>().text = string.Empty + valor;
                Piso[i].GetComponent<MeshCollider>().enabled = false;
            }else{                
                // A path value is 3k, for example 12 for k = 4. The tile's collider is left as set
                // in the scene.
                int valor = Random.Range(Ejercicios.limInf, Ejercicios.limSup + 1) * 3;
                Piso[i].GetComponentInChildren<TextMesh>().text = string.Empty + valor;
                // puntosAux is added to, never reset here, so it ends up holding the sum of all
                // path values.
                Renacer2.puntosAux[laberinto] = Renacer2.puntosAux[laberinto] + valor;
            }
        }
    }

    public void OnCollisionStay(Collision other){
        if(other.gameObject.tag == "Player"){
            // Clearing the parent undoes the SetParent done by HexagonosFlotantes, so the player
            // stops moving with a hexagon once back on the maze.
            other.gameObject.GetComponent<Transform>().SetParent(null);
        }
    }
}
