/*
 * While the player stays inside, a zone with mala false marks nieto as wJaskini. On poziom 1, a
 * zone with mala true flags a win and sets koniec.
 */
using UnityEngine;

public class jaskiniaSkrpt : MonoBehaviour
{
    [SerializeField]
    private bool mala;
    [SerializeField]
    private GameObject nietop;
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (mala == false)
            {
                nietop.GetComponent<nietoSkrpt>().wJaskini = true;
            }
            if(ZapisGry.zapisGry.poziom == 1 && mala == true)
            {
                nietop.GetComponent<nietoSkrpt>().wygrana = true;
                ZapisGry.zapisGry.koniec = true;
            }
        }
    }
}
