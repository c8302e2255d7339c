/*
 * Fills a score screen for the student whose id is in Login.idest. On Start it reads each topic's
 * three challenge scores and its final evaluation score from PlayerPrefs into the assigned Text
 * fields. It then disables a topic's evaluation button when that topic's saved completion flag is
 * 1. Nothing is written back, so the values come only from keys that other code saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotasQuiz : MonoBehaviour
{
    /// <summary>
    /// Each row holds one topic's three challenge scores and its final evaluation, and rows 1 to 5
    /// follow the topic order used in Start.
    /// </summary>
    public Text T1Quiz1, T1Quiz2, T1Quiz3, T1Eva;
    public Text T2Quiz1, T2Quiz2, T2Quiz3, T2Eva;
    public Text T3Quiz1, T3Quiz2, T3Quiz3, T3Eva;
    public Text T4Quiz1, T4Quiz2, T4Quiz3, T4Eva;
    public Text T5Quiz1, T5Quiz2, T5Quiz3, T5Eva;

    /// <summary>
    /// Button n is disabled in Start when topic n's completion flag is 1. Each object needs a
    /// Button component, or GetComponent returns null and the assignment throws.
    /// </summary>
    public GameObject BotonEvaluacion1, BotonEvaluacion2, BotonEvaluacion3, BotonEvaluacion4, BotonEvaluacion5;

    // Use this for initialization
    void Start()
    {
        // Keys are built as type-topic-id-label and must match the saved strings exactly, accents
        // included. GetInt returns 0 for an absent key, so an unrecorded score shows as 0.0. F1
        // formats the int with one decimal in the current culture, so 8 becomes 8.0.
        T1Quiz1.text = "" + PlayerPrefs.GetInt("Quiz-Criterios de Divisivilidad-" + Login.idest+ "-Reto 1").ToString("F1");
        T1Quiz2.text = "" + PlayerPrefs.GetInt("Quiz-Criterios de Divisivilidad-" + Login.idest + "-Reto 2").ToString("F1");
        T1Quiz3.text = "" + PlayerPrefs.GetInt("Quiz-Criterios de Divisivilidad-" + Login.idest + "-Reto 3").ToString("F1");
        T1Eva.text = "" + PlayerPrefs.GetInt("Evaluacion-Criterios de Divisivilidad-" + Login.idest + "-Evaluación Final").ToString("F1");

        T2Quiz1.text = "" + PlayerPrefs.GetInt("Quiz-Adición de Enteros-" + Login.idest + "-Reto 1").ToString("F1");
        T2Quiz2.text = "" + PlayerPrefs.GetInt("Quiz-Adición de Enteros-" + Login.idest + "-Reto 2").ToString("F1");
        T2Quiz3.text = "" + PlayerPrefs.GetInt("Quiz-Adición de Enteros-" + Login.idest + "-Reto 3").ToString("F1");
        T2Eva.text = "" + PlayerPrefs.GetInt("Evaluacion-Adición de Enteros-" + Login.idest + "-Evaluación Final").ToString("F1");

        T3Quiz1.text = "" + PlayerPrefs.GetInt("Quiz-Sustracción de Enteros-" + Login.idest + "-Reto 1").ToString("F1");
        T3Quiz2.text = "" + PlayerPrefs.GetInt("Quiz-Sustracción de Enteros-" + Login.idest + "-Reto 2").ToString("F1");
        T3Quiz3.text = "" + PlayerPrefs.GetInt("Quiz-Sustracción de Enteros-" + Login.idest + "-Reto 3").ToString("F1");
        T3Eva.text = "" + PlayerPrefs.GetInt("Evaluacion-Sustracción de Enteros-" + Login.idest + "-Evaluación Final").ToString("F1");

        T4Quiz1.text = "" + PlayerPrefs.GetInt("Quiz-Multiplicación de Enteros-" + Login.idest + "-Reto 1").ToString("F1");
        T4Quiz2.text = "" + PlayerPrefs.GetInt("Quiz-Multiplicación de Enteros-" + Login.idest + "-Reto 2").ToString("F1");
        T4Quiz3.text = "" + PlayerPrefs.GetInt("Quiz-Multiplicación de Enteros-" + Login.idest + "-Reto 3").ToString("F1");
        T4Eva.text = "" + PlayerPrefs.GetInt("Evaluacion-Multiplicación de Enteros-" + Login.idest + "-Evaluación Final").ToString("F1");

        T5Quiz1.text = "" + PlayerPrefs.GetInt("Quiz-División de Enteros-" + Login.idest + "-Reto 1").ToString("F1");
        T5Quiz2.text = "" + PlayerPrefs.GetInt("Quiz-División de Enteros-" + Login.idest + "-Reto 2").ToString("F1");
        T5Quiz3.text = "" + PlayerPrefs.GetInt("Quiz-División de Enteros-" + Login.idest + "-Reto 3").ToString("F1");
        T5Eva.text = "" + PlayerPrefs.GetInt("Evaluacion-División de Enteros-" + Login.idest + "-Evaluación Final").ToString("F1");

        // Flag keys follow a different pattern with no separator before the id, so id 12 gives
        // EvaFinal:Adición de Enteros12. Any value other than 1, including an absent key (0),
        // leaves the button as set in the scene.
        if (PlayerPrefs.GetInt("EvaFinal:Criterios de Divisivilidad" + Login.idest) == 1)
        {
            BotonEvaluacion1.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("EvaFinal:Adición de Enteros" + Login.idest) == 1)
        {
            BotonEvaluacion2.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("EvaFinal:Sustracción de Enteros" + Login.idest) == 1)
        {
            BotonEvaluacion3.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("EvaFinal:Multiplicación de Enteros" + Login.idest) == 1)
        {
            BotonEvaluacion4.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("EvaFinal:División de Enteros" + Login.idest) == 1)
        {
            BotonEvaluacion5.GetComponent<Button>().interactable = false;
        }
    }
}
