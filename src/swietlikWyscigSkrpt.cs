/*
 * Every 0.05 s, moves toward checkPoints[ktoryNr] by at most wolniej units. For the first 300
 * ticks (about 15 s) the step stays at 0.25; after that it shrinks by 0.000005 per tick, so 1000
 * further ticks bring it to 0.245.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class swietlikWyscigSkrpt : MonoBehaviour
{
    [SerializeField]
    private Transform[] checkPoints;
    
    /// <summary>
    /// Index into checkPoints, read again on every tick; it is public, so it can be changed from
    /// outside, and it must stay within the array's bounds.
    /// </summary>
    public int ktoryNr;
    

    // Start is called before the first frame update
    void Start()
    {
       StartCoroutine("Szukaj");
        
    }
    IEnumerator Szukaj()
    {
        int dl = 300;
        float wolniej = 0.25f;
        while (true)
        {
            transform.position = Vector3.MoveTowards(transform.position, checkPoints[ktoryNr].position, wolniej);
            dl --;
            if (dl < 0)
            {
                wolniej -= 0.000005f;
            }
            yield return new WaitForSeconds(0.05f); 
        }
    }

}
