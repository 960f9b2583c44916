/*
 * Destroys its own GameObject 0.6 seconds after Start, using a one-shot coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class samoZniszczSkrpt : MonoBehaviour
{
    void Start()
    {
        StartCoroutine("Niszcz");
    }

    IEnumerator Niszcz()
    {
        yield return new WaitForSeconds(0.6f);
        Destroy(gameObject);
    }
}
