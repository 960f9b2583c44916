/*
 * Trigger handler for the player's collider. When a "swietlik" or "owoc" object enters, it spawns
 * an explosion prefab, destroys the object, plays a sound, and applies the rules of the current
 * level (ZapisGry.zapisGry.poziom). On some levels this means counting catches in ile until a
 * threshold sets nietoSkrpt.wygrana and ZapisGry.koniec. Bird contact scores at most once while
 * nietoSkrpt.dziabnal stays true. OnTriggerStay forwards "gora" contact to nietoSkrpt and records
 * a larva, and on levels 71 and 10 the JedzLarwe coroutine reads and clears that record every 0.1
 * s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class nietoTrigSkrpt : MonoBehaviour
{

    /// <summary>
    /// When true, touching a "gora" object also calls DotykaTylGory, in addition to DotykaGory.
    /// </summary>
    [SerializeField]
    private bool back;
    /// <summary>
    /// Object whose nietoSkrpt has its wygrana, dziabnal and flying fields read or written here.
    /// </summary>
    [SerializeField]
    private GameObject nietop;
    /// <summary>
    /// Life bar shown while a larva is being eaten; its width follows the larva's Life and its
    /// height is fixed at 600.
    /// </summary>
    [SerializeField]
    private GameObject zycieLarwy;
    /// <summary>
    /// Shows ile on levels 2, 4 and 9, punktyNieto after a bird hit, and punkty on each JedzLarwe
    /// tick; it is blanked in Start on levels 1, 3, 6 and 8.
    /// </summary>
    [SerializeField]
    private Text iloscTxt;
    /// <summary>
    /// The three explosion prefabs stay null until Start loads them.
    /// </summary>
    GameObject wybuchSwietlik;
    GameObject wybuchOwoc;
    GameObject wybuchLarwa;
    /// <summary>
    /// Set by OnTriggerStay during each physics step of overlap, then read and cleared by
    /// JedzLarwe.
    /// </summary>
    bool larwaJest;
    GameObject larwa;
    /// <summary>
    /// Catch count for this instance, compared against per-level thresholds of 5, 4, 3 or 6.
    /// </summary>
    int ile = 0;

    // Start is called before the first frame update
    void Start()
    {

        // Only these levels run the larva-eating loop; on other levels larwaJest can be set, but
        // nothing reads it.
        if (ZapisGry.zapisGry.poziom == 71 || ZapisGry.zapisGry.poziom == 10)
        {
            StartCoroutine("JedzLarwe");
        }
        // Level 8 still counts fruit, but it never writes ile, so its text stays empty.
        if (ZapisGry.zapisGry.poziom == 1 || ZapisGry.zapisGry.poziom == 3  || ZapisGry.zapisGry.poziom == 6  || ZapisGry.zapisGry.poziom == 8)
        {
            iloscTxt.text = string.Empty;
        }
        // Each prefab is loaded by name from a Resources folder; the as cast yields null if the
        // asset is not a GameObject.
        wybuchSwietlik = Resources.Load("wybuchSwietlik") as GameObject;
        wybuchOwoc = Resources.Load("wybuchOwoc") as GameObject;
        wybuchLarwa = Resources.Load("wybuchLarwa") as GameObject;

    }
        private void OnTriggerEnter(Collider other)
    {
        // Objects tagged "swietlik" that lack swietlikSkrpt get the fruit explosion instead.
        if (other.gameObject.tag == "swietlik")
        {
            
            if (other.gameObject.GetComponent<swietlikSkrpt>() != null)
            {
                // The effect is placed at this trigger's position, not the caught object's.
                GameObject eksplozja = Instantiate(wybuchSwietlik, transform.position, transform.rotation) as GameObject;

            }
            else
            {
                GameObject eksplozja = Instantiate(wybuchOwoc, transform.position, transform.rotation) as GameObject;
            }
            // Destroy takes effect at the end of the frame; the level checks below do not read
            // other.
            Destroy(other.gameObject);
            GetComponent<AudioSource>().Play();
            // Level 2: the fifth catch makes ile 5, which reaches the threshold, so the win and
            // the end of the game are set; later catches set them again.
            if (ZapisGry.zapisGry.poziom == 2)
            {
                ile++;
                iloscTxt.text = ile.ToString();
                if (ile >= 5)
                {
                   nietop.GetComponent<nietoSkrpt>().wygrana = true;
                    ZapisGry.zapisGry.koniec = true;
                }

            }
            // Level 3: a single catch wins.
            if (ZapisGry.zapisGry.poziom == 3)
            {
                nietop.GetComponent<nietoSkrpt>().wygrana = true;
                ZapisGry.zapisGry.koniec = true;
            }
            // Level 9: the win comes after four catches.
            if (ZapisGry.zapisGry.poziom == 9)
            {
                ile++;
                iloscTxt.text = ile.ToString();
                if (ile >= 4)
                {
                    nietop.GetComponent<nietoSkrpt>().wygrana = true;
                    ZapisGry.zapisGry.koniec = true;
                }

            }
            // Level 11 only deducts 10 from punkty per catch and sets no win.
            if (ZapisGry.zapisGry.poziom == 11)
            {
                ZapisGry.zapisGry.punkty -= 10;
            }
            
        }
        if (other.gameObject.tag == "owoc")
        {
            GameObject eksplozja = Instantiate(wybuchOwoc, transform.position, transform.rotation) as GameObject;
            Destroy(other.gameObject);
            GetComponent<AudioSource>().Play();
            // Level 4: the win comes after three fruits.
            if (ZapisGry.zapisGry.poziom == 4)
            {
                ile++;
                iloscTxt.text = ile.ToString();
                if (ile >= 3)
                {
                    nietop.GetComponent<nietoSkrpt>().wygrana = true;
                    ZapisGry.zapisGry.koniec = true;
                }

            }
            // Level 8: the win comes after six fruits, counted without display.
            if (ZapisGry.zapisGry.poziom == 8)
            {
                ile++;
                if (ile >= 6)
                {
                    nietop.GetComponent<nietoSkrpt>().wygrana = true;
                    ZapisGry.zapisGry.koniec = true;
                }

            }
        }
        if (other.gameObject.tag == "bird")
        {

            // A point is scored only if the bird's FirstContact is false and dziabnal is false;
            // setting dziabnal blocks further scoring for as long as it stays true.
            if ((!other.gameObject.GetComponent<birdSkrpt>().FirstContact) && (!nietop.GetComponent<nietoSkrpt>().dziabnal))
            {
                nietop.GetComponent<nietoSkrpt>().dziabnal = true;
                ZapisGry.zapisGry.punktyNieto ++;
                GetComponent<AudioSource>().Play();
                // Unlike the other cases, this effect spawns at the bird's position.
                GameObject eksplozja = Instantiate(wybuchLarwa, other.gameObject.transform.position, other.gameObject.transform.rotation) as GameObject;
                iloscTxt.text = ZapisGry.zapisGry.punktyNieto.ToString();
                // At 10 points the game ends; it counts as a win only if punktyPtak is below 10.
                // For example, 10 to 9 sets wygrana, while 10 to 10 sets only koniec.
                if (ZapisGry.zapisGry.punktyNieto >= 10)
                {

                    if (ZapisGry.zapisGry.punktyPtak < 10)
                    {
                        nietop.GetComponent<nietoSkrpt>().wygrana = true;
                    }
                    ZapisGry.zapisGry.koniec = true;
                    
                }
            }
            
            // Runs on every bird contact, scored or not: the bird is pushed 0.5 units back along
            // its own local z axis and stops chasing.
            other.gameObject.transform.Translate(0f, 0f, -0.5f);
            other.gameObject.GetComponent<birdSkrpt>().gonNieto = false;

        }
    }
    /// <summary>
    /// Called during every physics step while the colliders overlap, not only once.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "gora")
        {

            nietop.GetComponent<nietoSkrpt>().DotykaGory();

        }
        // With back set, both DotykaGory and DotykaTylGory run for the same contact.
        if (other.gameObject.tag == "gora" && back)
        {

            nietop.GetComponent<nietoSkrpt>().DotykaTylGory();

        }
        // A larva registers only while nieto is not flying; the last larva to overlap is the one
        // remembered.
        if (other.gameObject.tag == "larwa" && nietop.GetComponent<nietoSkrpt>().flying == false)
        {

            larwa = other.gameObject;
            larwaJest = true;

        }
    }

    /// <summary>
    /// Every 0.1 s: if a larva overlapped since the last tick, it is damaged once and the bar is
    /// resized to its Life. The flag is then cleared, and the bar hides if no overlap refreshed the
    /// flag during the wait. Continuous contact therefore deals about ten hits per second.
    /// </summary>
    IEnumerator JedzLarwe()
    {
        while (true)
        {
            if (larwaJest)
            {
                larwa.GetComponent<larwaSkrpt>().TakeDamage();
                zycieLarwy.SetActive(true);
                zycieLarwy.GetComponent<RectTransform>().sizeDelta = new Vector2(larwa.GetComponent<larwaSkrpt>().Life, 600);
                
            }
            // The flag is cleared before waiting, so only overlap seen during the wait keeps the
            // bar visible.
            larwaJest = false;
            yield return new WaitForSeconds(0.1f);
            if (larwaJest == false)
            {
                
                zycieLarwy.SetActive(false);
            }
            // The text is overwritten with punkty on every tick, so on these levels it replaces
            // any bird score shown there.
            iloscTxt.text = ZapisGry.zapisGry.punkty.ToString();
            
        }
    }
    
}
