/*
 * Shows the end-of-game score screen for whichever of two minigames just finished, reading its
 * results from static fields of FinalJuegoSoldier or FinalDelJuegoCarros. Start works out a
 * difficulty bonus, the game points and a lives bonus. It then starts a chain of coroutines that
 * counts each figure up on screen in turn: difficulty, points, bonus and total. Every stage reuses
 * the single counter corredor. Only when the total finishes counting are the results appended to
 * PlayerPrefs and the exit button shown. When Login.Autoeficacia is true, a feedback message
 * chosen from the goal level and remaining lives is also shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public Text textNombre;
    public Text textTema;
    public Text textDifNombre;
    public Text textDificultad;
    public Text textPuntos;
    public Text textBono;
    public Text textTotal;

    /// <summary>
    /// Set before this scene runs. It must equal "Fácil", "Medio" or "Difícil" exactly, accents
    /// included, or limdif stays 0.
    /// </summary>
    public static string dificultad;
    /// <summary>
    /// Whether the level was passed. When false, both bonuses are zeroed and ResultadoMeta picks
    /// from the failure messages.
    /// </summary>
    public static bool JuegoSuperado;
    /// <summary>
    /// Shared running counter for every counting stage. Each stage resets it to 0 before calling
    /// the next one, so only one stage may run at a time.
    /// </summary>
    int corredor;
    int limdif;
    int puntosjuego;
    int vidas;
    int total;

    public GameObject BotonSalir;

    public GameObject EspacioMensaje;

    // Start is called before the first frame update
    void Start()
    {
        // The message panel is hidden by default and shown again, with its text filled in by
        // ResultadoMeta, only when Login.Autoeficacia is true.
        EspacioMensaje.SetActive(false);
        if(Login.Autoeficacia ==true){
            EspacioMensaje.SetActive(true);
            ResultadoMeta();
        }
        // Stays hidden until ActualizarTotal finishes, so the menu cannot be reached through it
        // before GuardarDatos has stored the results.
        BotonSalir.SetActive(false);
        if(dificultad == "Fácil"){
            limdif = 200;
        }else if(dificultad == "Medio"){
            limdif = 800;
        }else if(dificultad == "Difícil"){
            limdif = 2000;
        }      

        // The soldier game is checked first, so if both games left a name set, the soldier results
        // win. If neither did, the texts keep their previous values and every figure stays 0.
        if(FinalJuegoSoldier.nombreSoldier!=string.Empty){
            textNombre.text = string.Empty + FinalJuegoSoldier.nombreSoldier;
            textTema.text = string.Empty + FinalJuegoSoldier.Stemas;
            puntosjuego = FinalJuegoSoldier.puntosSoldier;
            if(JuegoSuperado){
                // The lives bonus is 200 per remaining life plus one extra 200. For example, 2
                // lives left gives 200 * 3 = 600.
                vidas = 200 * (FinalJuegoSoldier.vidasSoldier + 1);
                // Raises this student's progress to the next level only when the stored value is
                // not already past the current level, so replaying an earlier level never lowers
                // it. GetInt yields 0 for a missing key.
                if(PlayerPrefs.GetInt("Avance" + Login.idest) <= Progreso.Nivel){
                 PlayerPrefs.SetInt("Avance" + Login.idest, Progreso.Nivel + 1);
                }  
            }else{
                // A failed run earns neither bonus, so only the game points count toward the
                // total.
                vidas  = 0;
                limdif = 0;
            }
            textDifNombre.text = string.Empty + dificultad;
            // Example: "Medio" (800) with 150 points and 2 lives left gives 150 + 800 + 600 =
            // 1550.
            total = puntosjuego + limdif + vidas;
        }else if(FinalDelJuegoCarros.Nombre!=string.Empty){
            textNombre.text = string.Empty + FinalDelJuegoCarros.Nombre;
            textTema.text = string.Empty + FinalDelJuegoCarros.Ctemas;
            puntosjuego = FinalDelJuegoCarros.Puntos;
            if(JuegoSuperado){
                vidas = 200 * (FinalDelJuegoCarros.vidas + 1);
                if(PlayerPrefs.GetInt("Avance" + Login.idest) <= Progreso.Nivel){
                 PlayerPrefs.SetInt("Avance" + Login.idest, Progreso.Nivel + 1);
                }  
            }else{
                vidas  = 0;
                limdif = 0;
            }
            textDifNombre.text = string.Empty + dificultad;
            total = puntosjuego + limdif + vidas;              
        }
        // Starts the counting chain. Each stage calls the next one when it finishes, ending in
        // ActualizarTotal.
        ActualizarDificultad();
        
    }
     //Cuenta aumentando el limDif.
    void ActualizarDificultad()
    {                    
        // Shows the current count, then either finishes the stage or schedules another step. When
        // limdif is 0 (a failed run or an unknown difficulty), the first check already passes and
        // the stage ends at once.
        textDificultad.text = string.Empty + corredor;
        if(corredor >= limdif){
            textDificultad.text = string.Empty + limdif;
            corredor = 0;
            ActualizarPuntos();
        }else{
            StartCoroutine(WaitDificultad());
        }
    }
    /// <summary>
    /// One counting step. It waits at least 0.01 s of real time, so it still runs when
    /// Time.timeScale is 0, then adds 10 and clamps to limdif so the last step lands exactly on it.
    /// For example, limdif 200 takes 20 steps. The WaitUntil is already true after clamping, so it
    /// adds no extra delay before recursing.
    /// </summary>
    IEnumerator WaitDificultad(){            
        yield return new WaitForSecondsRealtime(0.01f);
        corredor = corredor + 10;
        if(corredor > limdif){
            corredor = limdif;
        }
        yield return new WaitUntil(()=>corredor <= limdif);
        ActualizarDificultad();
    }

     //Cuenta aumentando los puntosjuego.
    void ActualizarPuntos()
    {        
        textPuntos.text = string.Empty + corredor;
        // Example: 155 points counts 0, 10, … 150, then 160 is clamped to 155 and the next call
        // ends the stage. Negative points end the stage immediately and show the raw value.
        if(corredor >= puntosjuego){
            textPuntos.text = string.Empty + puntosjuego;
            corredor = 0;    
            ActualizarBonoVida(); 
        }else{
            StartCoroutine(WaitPuntos());
        }
    }
    IEnumerator WaitPuntos(){            
        yield return new WaitForSecondsRealtime(0.01f);
        corredor = corredor + 10;
        if(corredor > puntosjuego){
            corredor = puntosjuego;
        }
        yield return new WaitUntil(()=>corredor <= puntosjuego);
        ActualizarPuntos();
    }
   
     //Cuenta aumentando el bono de vida.
     void ActualizarBonoVida()
    {        
        // Same pattern as the earlier stages, counting up to the lives bonus worked out in Start.
        textBono.text = string.Empty + corredor;
        if(corredor >= vidas){
            textBono.text = string.Empty + vidas;
            corredor = 0;    
            ActualizarTotal(); 
        }else{
            StartCoroutine(WaitBono());
        }
    }
    IEnumerator  WaitBono(){            
        yield return new WaitForSecondsRealtime(0.01f);
        corredor = corredor + 10;
        if(corredor > vidas){
            corredor = vidas;
        }
        yield return new WaitUntil(()=>corredor <= vidas);
        ActualizarBonoVida();
    }

     //Cuenta aumentando el total.
     void ActualizarTotal()
    {        
        textTotal.text = string.Empty + corredor;
        if(corredor >= total){
            textTotal.text = string.Empty + total;
            // Saving happens once, at the end of the chain. Calling GuardarDatos again would
            // append another record and add the total a second time.
            GuardarDatos();
            BotonSalir.SetActive(true);
        }else{
            StartCoroutine(WaitTotal());
        }
    }
    IEnumerator WaitTotal(){            
        // Waits only 0.001 s per step, shorter than the other stages, though each step still lasts
        // at least one frame.
        yield return new WaitForSecondsRealtime(0.001f);
        corredor = corredor + 10;
        if(corredor > total){
            corredor = total;
        }
        yield return new WaitUntil(()=>corredor <= total);
        ActualizarTotal();
    }

    public void IrMenu(){
        // Loads the scene named "Menu" by name; that scene must be included in the build.
        SceneManager.LoadScene("Menu");
    }

    //Almacena los temas jugados y los puntos obtenidos por el estudiante.
    public void GuardarDatos(){
        // Appends one parenthesised record for the finished game to the student's "Temas-" string.
        // Earlier records are read back with GetString, which gives an empty string for a missing
        // key, and kept in front, with nothing between records but the parentheses.
        if(FinalJuegoSoldier.nombreSoldier != string.Empty){
            // The challenge number comes from the three AnimaHexagonosFlotantes flags. If anima2
            // is false, no record is written for the soldier game, though the points are still
            // added below. Example record: "(Criterios de Divisivilidad- Reto 2- Medio- 1550)".
            if(AnimaHexagonosFlotantes.anima1 && AnimaHexagonosFlotantes.anima2 && AnimaHexagonosFlotantes.anima3){
                PlayerPrefs.SetString("Temas-" + Login.idest, string.Empty + PlayerPrefs.GetString("Temas-" + Login.idest) + 
                "(Criterios de Divisivilidad- Reto 3- " + dificultad + "- " + total + ")");
            }else if(AnimaHexagonosFlotantes.anima1 && AnimaHexagonosFlotantes.anima2){
                PlayerPrefs.SetString("Temas-" + Login.idest, string.Empty + PlayerPrefs.GetString("Temas-" + Login.idest) + 
                "(Criterios de Divisivilidad- Reto 2- " + dificultad + "- " + total + ")");
            }else if(AnimaHexagonosFlotantes.anima2){
                PlayerPrefs.SetString("Temas-" + Login.idest, string.Empty + PlayerPrefs.GetString("Temas-" + Login.idest) + 
                "(Criterios de Divisivilidad- Reto 1- " + dificultad + "- " + total + ")");
            }                      
        }else if(FinalDelJuegoCarros.Nombre!=string.Empty){
            // The challenge defaults to "Reto 1" for any Pista value other than "P2" or "P3".
            string param = "Reto 1";
            if(Menu.Pista == "P2"){
                param = "Reto 2";
            }else if(Menu.Pista == "P3"){
                param = "Reto 3";
            }         
            PlayerPrefs.SetString("Temas-" + Login.idest, string.Empty + PlayerPrefs.GetString("Temas-" + Login.idest) + 
            "(" + FinalDelJuegoCarros.Ctemas + " - " + param + " - " + dificultad + " - " + total + ")");
        }
        // The student's cumulative score grows by total on every call, including failed runs,
        // where total is the game points alone.
        PlayerPrefs.SetInt("Puntos" + Login.idest, PlayerPrefs.GetInt("Puntos" + Login.idest) + total);
    }

     public void ResultadoMeta(){
        // param is the lives left plus one. Whenever the car game's name is set, its lives replace
        // the soldier's, which is the reverse of the precedence used in Start.
        int param = FinalJuegoSoldier.vidasSoldier + 1; 
        if(FinalDelJuegoCarros.Nombre!=string.Empty){
            param = FinalDelJuegoCarros.vidas + 1;
        }  
        string mensaje = string.Empty;
        // MetaJuicio picks one of five message tables, 1 to 5, and a higher value asks for more
        // lives to count as success. For example, param 3 reads as goal reached for tables 1 to 3
        // but as missed for 4 and 5.
        if(Menu.MetaJuicio == 1 && JuegoSuperado) {                      
            if(param < 1) {
                mensaje = "No lograste tu meta, pero no te desanimes con un poco más de estudio lo lograrás.";
            } else if (param == 1) {
                mensaje = "Lo hiciste. ¿Cómo te sientes para una meta más alta?";
            } else if (param == 2) {
                mensaje = "Muy Bien, recuerda que siempre hay espacio para mejorar.";
            } else if (param == 3) {
                mensaje = "Alcanzaste tu meta. Tú puedes con esto y más.";
            } else if (param == 4) {
                mensaje = "Eres un maestro en este tema, subamos el nivel.";
            } else if (param >= 5) {
                mensaje = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
            }
        } else if (Menu.MetaJuicio == 2 && JuegoSuperado) {             
            if(param < 1) {
                mensaje = "No alcanzaste tu meta, pero faltó poco. Ánimo tu puedes.";
            } else if (param == 1) {
                mensaje = "Faltó poco para alcanzar tu meta. Inténtalo de nuevo de seguro, lo lograrás.";
            } else if (param == 2) {
                mensaje = "Lo hiciste. ¿Cómo te sientes para una meta más alta?";
            } else if (param == 3) {
                mensaje = "Alcanzaste tu meta. Tú puedes con esto y más.";
            } else if (param == 4) {
                mensaje = "Eres un maestro en este tema, subamos el nivel.";
            } else if (param >= 5) {
                mensaje = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
            }            
        } else if (Menu.MetaJuicio == 3 && JuegoSuperado) {            
            if(param < 1) {
                mensaje = "Meta no superada. Repasa otro poco, tu eres muy pilo(a).";
            } else if (param == 1) {
                mensaje = "Algo falló y no alcanzaste tu meta. Pero no te desanimes esfuérzate un poco más y verás como mejoras.";
            } else if (param == 2) {
                mensaje = "Casi logras tu meta, repasa nuevamente, Si trabajas duro los resultados llegarán.";
            } else if (param == 3) {
                mensaje = "Alcanzaste tu meta. Tú puedes con esto y más.";
            } else if (param == 4) {
                mensaje = "Eres un maestro en este tema, subamos el nivel.";
            } else if (param >= 5) {
                mensaje = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
            }
        } else if (Menu.MetaJuicio == 4 && JuegoSuperado) {            
            if(param < 1) {
                mensaje = "No lograste tu meta, pero ¡LO LOGRARÁS!. La forma más segura de tener éxito es intentarlo una vez más.";
            } else if (param == 1) {
                mensaje = "No lograste tu meta. ¡ÁNIMO! confía en ti mismo, mantén la tranquilidad y alcanzarás tu meta.";
            } else if (param == 2) {
                mensaje = "No alcanzaste tu meta. ¡TU PUEDES!. Siempre parece imposible hasta que se hace.";
            } else if (param == 3) {
                mensaje = "No alcanzaste tu meta. Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            } else if (param == 4) {
                mensaje = "Eres un maestro en este tema, subamos el nivel.";
            } else if (param >= 5) {
                mensaje = "Meta superada. Eres estupendo(a), estoy seguro que puedes con una meta más alta.";
            }
        } else if (Menu.MetaJuicio == 5 && JuegoSuperado) {            
            if(param < 1) {
                mensaje = "No lograste tu meta, pero ¡LO LOGRARÁS!. La forma más segura de tener éxito es intentarlo una vez más.";
            } else if (param == 1) {
                mensaje = "No lograste tu meta. ¡ÁNIMO! confía en ti mismo, mantén la tranquilidad y alcanzarás tu meta.";
            } else if (param == 2) {
                mensaje = "No alcanzaste tu meta. ¡TU PUEDES!. Siempre parece imposible hasta que se hace.";
            } else if (param == 3) {
                mensaje = "No alcanzaste tu meta. Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            } else if (param == 4) {
                mensaje = "No alcanzaste tu meta. Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            } else if (param >= 5) {
                mensaje = "Felicitaciones, meta superada. ¡Arrasaste! Eres excelente.";
            }
        }else if(!JuegoSuperado){
            int aleatorio = Random.Range(0, 5); 
            if(aleatorio == 0){
                mensaje = "No alcanzaste a susperar este nivel, pero ¡Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            }else if (aleatorio == 1){
                mensaje = "No alcanzaste tu meta. Inténtalo de nuevo! La perseverancia puede transformar el fracaso en un logro extraordinario.";
            }else if (aleatorio == 2){
                mensaje = "Algo falló y no alcanzaste tu meta. Pero no te desanimes esfuérzate un poco más y verás como mejoras.";
            }else if (aleatorio == 3){
                mensaje = "No lograste tu meta, pero no te desanimes con un poco más de estudio lo lograrás.";
            }else {
                mensaje = "Faltó poco para alcanzar tu meta. Inténtalo de nuevo de seguro, lo lograrás.";
            }
        }
        // Writes into the first Text found under the message panel. When the level was passed but
        // MetaJuicio is outside 1 to 5, the message stays empty.
        EspacioMensaje.GetComponentInChildren<Text>().text = string.Empty + mensaje;                  
    }
}
