/*
 * Makes a floating hexagon switch every few seconds between showing a multiple of 5 with its
 * collider on and a non-multiple with its collider off. Once the player touches it, the player is
 * parented to the hexagon and the cycle stops. When the pending timer ends, its number is added to
 * Renacer2.puntosAux at index hexagonos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HexagonosFlotantes : MonoBehaviour
{
    public int hexagonos;
    int numero;
    bool cambiarvalor;
    int tiempo;
    bool colision;
    // Start is called before the first frame update
    void Start()
    {
        int aleatorio = Random.Range(0, 2);
        if(aleatorio == 0){
            cambiarvalor = false;
        }else{
            cambiarvalor = true;
        }
        // Whole seconds from 5 to 9, since the int upper bound is excluded.
        tiempo = Random.Range(5,10);
        colision = false;
        AsignarNumeros();
    }

    public void OnCollisionStay(Collision other){
        if(other.gameObject.tag == "Player"){
            colision = true;
            other.gameObject.GetComponent<Transform>().SetParent(gameObject.transform);
        }
    }

    void AsignarNumeros(){
        if(!colision){
            if(cambiarvalor){
            // Contact needs the collider, so only multiples of 5 can be scored. For example,
            // limits 2 to 6 give 10 to 30.
            numero = 5 * Random.Range(Ejercicios.limInf, Ejercicios.limSup + 1);     
            GetComponent<MeshCollider>().enabled = true;    
            cambiarvalor = false;        
            }else{
                // Adds 1 to 4, so this number is never a multiple of 5.
                numero = 5 * Random.Range(Ejercicios.limInf, Ejercicios.limSup + 1) + Random.Range(1,5);                
                 GetComponent<MeshCollider>().enabled = false; 
                cambiarvalor = true; 
            }
            gameObject.GetComponentInChildren<TextMesh>().text = string.Empty + numero;
            StartCoroutine(Wait());
        }        
    }

    IEnumerator Wait(){
        yield return new WaitForSecondsRealtime(tiempo);
        if(!colision){
                AsignarNumeros();
        }else{
            Renacer2.puntosAux[hexagonos] = Renacer2.puntosAux[hexagonos] + numero;            
        }
    }


}
