/*
 * Enables the Animator on each of three assigned objects at startup only when its matching static
 * flag is true. The flags are static, so values set elsewhere before this object starts decide
 * which animations play.
 */
using UnityEngine;

public class AnimaHexagonosFlotantes : MonoBehaviour
{
    public GameObject HFlotantes1, HFlotantes2, HFlotantes3;
    public static bool anima1,anima2,anima3;

    // Start is called before the first frame update
    void Start()
    {
        // All three are switched off first, so an animator left enabled in the scene stays off
        // while its flag is false.
        HFlotantes1.GetComponent<Animator>().enabled = false;
        HFlotantes2.GetComponent<Animator>().enabled = false;
        HFlotantes3.GetComponent<Animator>().enabled = false;
        if (anima1)
        {
            HFlotantes1.GetComponent<Animator>().enabled = true;
        }
        if (anima2)
        {
            HFlotantes2.GetComponent<Animator>().enabled = true;
        }
        if (anima3)
        {
            HFlotantes3.GetComponent<Animator>().enabled = true;
        }
    }
}
