/*
 * Sways the object endlessly in four phases of 25 steps each, moving 0.01 on x and 0.001 on y per
 * step. The delay czas grows by 0.002 per step in phases 1 and 3 and shrinks by the same amount in
 * phases 2 and 4. Position and delay return to their starting values after every cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class owocSkrpt : MonoBehaviour
{

    /// <summary>
    /// Starting delay per step; it rises by 0.05 over each growing phase and falls back, for
    /// example 0.02 → 0.07 → 0.02.
    /// </summary>
    [SerializeField]
    private float czas;
    
    // Start is called before the first frame update
    void Start()
    {
         StartCoroutine("Bujaj");
    }

    IEnumerator Bujaj()
    {
        while (true)
        {
            // Phases 1 and 2 swing left and back by 0.25, and phases 3 and 4 swing right and back,
            // so each cycle's net displacement is zero.
            for (int i = 25; i > 0; i--)
            {
                transform.Translate(-0.01f, 0.001f, 0);
                yield return new WaitForSeconds(czas);
                czas += 0.002f;
            }
            for (int i = 25; i > 0; i--)
            {
                transform.Translate(0.01f, -0.001f, 0);
                yield return new WaitForSeconds(czas);
                czas -= 0.002f;
            }
            for (int i = 25; i > 0; i--)
            {
                transform.Translate(0.01f, 0.001f, 0);
                yield return new WaitForSeconds(czas);
                czas += 0.002f;
            }
            for (int i = 25; i > 0; i--)
            {
                transform.Translate(-0.01f, -0.001f, 0);
                yield return new WaitForSeconds(czas);
                czas -= 0.002f;
            }

        }
    }
}
