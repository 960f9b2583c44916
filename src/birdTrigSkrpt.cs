/*
 * Counts the bird's hits on the player. When a Player enters, it adds one to punktyPtak, spawns
 * wybuchLarwa, updates iloscPtak and sends the bird back to its checkpoint. When the bird reaches
 * checkBird, it is rearmed and resumes the chase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class birdTrigSkrpt : MonoBehaviour
{
    [SerializeField]
    private GameObject bird;
    [SerializeField]
    private Text iloscPtak;
    private GameObject wybuchLarwa;
    private bool uklul;

    void Start()
    {
        wybuchLarwa = Resources.Load("wybuchLarwa") as GameObject;
        if (ZapisGry.zapisGry.poziom == 5)
        {
            iloscPtak.text="0";
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // uklul stays true until the checkBird reset, so two player entries before then score
            // only once. nieto's dziabnal must also be false for a hit to count.
            if (bird.GetComponent<birdSkrpt>().nieto.GetComponent<nietoSkrpt>().dziabnal == false && uklul==false)
            {
                uklul = true;
                bird.GetComponent<birdSkrpt>().FirstContact = true;
                ZapisGry.zapisGry.punktyPtak = ZapisGry.zapisGry.punktyPtak + 1;
                GetComponent<AudioSource>().Play();
                GameObject go = Instantiate(wybuchLarwa, other.gameObject.transform.position, other.gameObject.transform.rotation);
                iloscPtak.text = ZapisGry.zapisGry.punktyPtak.ToString();
                // Ten hits set koniec on the shared save object.
                if (ZapisGry.zapisGry.punktyPtak >= 10)
                {
                    ZapisGry.zapisGry.koniec = true;
                }
            }
            // gonNieto is cleared on every Player entry, whether or not the hit was counted.
            bird.GetComponent<birdSkrpt>().gonNieto = false; 
        }
        if (other.gameObject.tag == "checkBird")
        {
            uklul = false;
            bird.GetComponent<birdSkrpt>().FirstContact = false;
            bird.GetComponent<birdSkrpt>().gonNieto = true;
            bird.GetComponent<birdSkrpt>().nieto.GetComponent<nietoSkrpt>().dziabnal = false;
            iloscPtak.GetComponent<AudioSource>().Play();
        }
    }
}
