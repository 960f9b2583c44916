/*
 * Flying enemy that chases the nearest "swietlik"-tagged object. Start picks that target and
 * starts Lec, which every 0.05 s retargets if the target is gone, makes one of four random moves
 * and turns to face the target. On contact, any "swietlik" is destroyed: on level 3 that ends the
 * game, and on level 11 it deducts points from the counter chosen by numer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class nietoWrogSkrpt : MonoBehaviour
{
    /// <summary>
    /// Child carrying the Animator; Lec resets its local rotation to identity on every step.
    /// </summary>
    [SerializeField]
    private GameObject cialo;
    /// <summary>
    /// Picks punkty1, punkty2 or punkty3 for deductions on level 11; a value of 0 deducts nothing
    /// but enables the fourth random move.
    /// </summary>
    [SerializeField]
    private int numer;
    Animator zestawAnimacji;
    bool doPrzodu;
    private Transform cel;
    private float spadek;
    GameObject[] swietliki;
    private float ostatniaPredkosc = 0.01f;

    // Start is called before the first frame update
    void Start()
    {
        // The initial target is the nearest firefly present at Start, or null if there is none.
        swietliki = GameObject.FindGameObjectsWithTag("swietlik");
        cel = SzukajNajblizszegoPrzeciwnika(swietliki);
        zestawAnimacji = cialo.GetComponent<Animator>();
        StartCoroutine("Lec");
        zestawAnimacji.SetBool("wzlot", true);
        // Plays the flight animation at three times normal speed.
        zestawAnimacji.speed = 3;

    }

    IEnumerator Lec()
    {

        float skret = transform.rotation.y;
        // Counts down one per tick, so it takes about 2000 × 0.05 s = 100 s before the enemy may
        // close in within 3 units of its target.
        int i = 2000;
        while (true)
        {
            // A destroyed Unity object compares equal to null, so losing the target triggers a
            // fresh search.
            if (cel == null)
            {
                swietliki = GameObject.FindGameObjectsWithTag("swietlik");
                cel = SzukajNajblizszegoPrzeciwnika(swietliki);
            }
            // The integer Random.Range excludes the upper bound, so cases 1 to 4 are each picked
            // about a quarter of the time.
            switch (Random.Range(1, 5))
            {
                case 1:
                    // Local-space move, mostly along z, which LookAt keeps pointed toward the
                    // target.
                    transform.Translate(0.02f, 0f, 0.1f);
                    break;
                case 2:
                    if (cel != null)
                    {
                        // Within 3 units the enemy moves only after the countdown expires; farther
                        // away it always steps 0.201 units toward the target.
                        if (Vector3.Distance(cel.position, transform.position) < 3)
                        {
                            if (i < 0)
                            {
                                transform.position = Vector3.MoveTowards(transform.position, cel.position, 0.201f);
                            }
                        }
                        else
                        {
                            transform.position = Vector3.MoveTowards(transform.position, cel.position, 0.201f);
                        }
                        
                    }

                    break;
                case 3:
                    transform.Translate(0.02f, 0.02f, 0.3058f);
                    break;
                case 4:
                    // Only an enemy with numer 0 moves on this roll; the others stay still for
                    // that tick.
                    if (numer == 0)
                    {
                        transform.Translate(-0.02f, -0.02f, 0.32f);
                    }
                    
                    break;
            }

            transform.LookAt(cel);
            // Keeps the body aligned with this transform after LookAt turns it.
            cialo.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            i--;
            yield return new WaitForSeconds(0.05f);
           


        }
    }
    void OnTriggerEnter(Collider other)
    {
       
            // Destroys any firefly it touches, whether or not that firefly is its target.
            if (other.gameObject.tag == "swietlik")
        {
            Destroy(other.gameObject);

            // Level 3 ends here without setting a win.
            if (ZapisGry.zapisGry.poziom == 3)
            {
              ZapisGry.zapisGry.koniec = true;
            }
            // Level 11: each hit subtracts 10 from the counter that matches numer 1, 2 or 3.
            if (ZapisGry.zapisGry.poziom == 11)
            {
                if (numer == 1)
                {
                    ZapisGry.zapisGry.punkty1 -= 10;
                }
                if (numer == 2)
                {
                    ZapisGry.zapisGry.punkty2 -= 10;
                }
                if (numer == 3)
                {
                    ZapisGry.zapisGry.punkty3 -= 10;
                }
            }
        }
    }
    /// <summary>
    /// Linear scan that returns the closest non-null entry by squared distance, which keeps the
    /// ordering without a square root. It returns null for an empty array, and the first of two
    /// equal distances wins. For example, squared distances 9 and 4 give the second entry.
    /// </summary>
    Transform SzukajNajblizszegoPrzeciwnika(GameObject[] przeciwnicy)
    {
        Transform najblizszy = null;
        float najkrotszaOdleglosc = Mathf.Infinity;
        Vector3 polozenieBudynku = transform.position;
        foreach (GameObject przeciwnik in przeciwnicy)
        {
            if (przeciwnik != null)
            {
                Vector3 kierunekDoPrzeciwnika = przeciwnik.transform.position - polozenieBudynku;
                float odleglosc = kierunekDoPrzeciwnika.sqrMagnitude;
                if (odleglosc < najkrotszaOdleglosc)
                {
                    najkrotszaOdleglosc = odleglosc;
                    najblizszy = przeciwnik.transform;
                }
                
            }
            
        }
        return najblizszy;
    }
    
}
