/*
 * One-shot sequence: the object moves down and left over 7 steps (about 0.35 s), then nietoCialo
 * rises 15 × 0.1 = 1.5 units over about 0.75 s, and finally ZapisGry.zapisGry.koniec is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sowaSkrpt : MonoBehaviour
{
    [SerializeField]
    private GameObject nietoCialo;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("Skocz");
    }

    IEnumerator Skocz()
    {
        for (int i = 7; i > 0; i--)
        {
            transform.Translate(-0.04f, -0.1f, 0);
            yield return new WaitForSeconds(0.05f);
        }
        for (int i = 15; i > 0; i--)
        {
            nietoCialo.transform.Translate(0, 0.1f, 0);
            yield return new WaitForSeconds(0.05f);
        }
        ZapisGry.zapisGry.koniec = true;
    }
}
