/*
 * Bobs up and then down by 30 steps of 0.001 each, one step every 0.05 s, so a cycle takes about 3
 * s. If drugi is set and nieto is within 3 units when a cycle ends, Lataj2 starts once: after 0.5
 * s it stops Lataj and sinks the object 2 units over 200 steps, then sets koniec and destroys the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class swietlikSkrpt : MonoBehaviour
{
    /// <summary>
    /// One-shot switch, cleared as soon as the fall is triggered so that Lataj2 starts only once.
    /// </summary>
    [SerializeField]
    private bool drugi;
    [SerializeField]
    private Transform nieto;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("Lataj");
    }

    IEnumerator Lataj()
    {
        while (true)
        {
            for (int i = 30; i > 0; i--)
            {
                transform.Translate(0, 0.001f, 0);
                yield return new WaitForSeconds(0.05f);

            }
            for (int i = 30; i > 0; i--)
            {
                transform.Translate(0, -0.001f, 0);
                yield return new WaitForSeconds(0.05f);

            }
            // Checked only at the end of each full cycle, so a nearby nieto can go unnoticed for
            // up to about 3 s.
            if (drugi && Vector3.Distance(transform.position, nieto.position) < 3)
            {
                drugi = false;
                StartCoroutine("Lataj2");
            }

        }
    }
    IEnumerator Lataj2()
    {
        yield return new WaitForSeconds(0.5f);
        // Stopping by the string name works because Lataj was started with the same string.
        StopCoroutine("Lataj");

        while (true)
        {
            for (int i = 200; i > 0; i--)
            {
                transform.Translate(0, -0.01f, 0);

                yield return new WaitForSeconds(0.05f);

            }
            // Destroy takes effect at the end of the frame, which also ends this coroutine at its
            // next yield.
            ZapisGry.zapisGry.koniec = true;
            Destroy(gameObject);

        }
    }

}
