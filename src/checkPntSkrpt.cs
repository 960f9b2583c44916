/*
 * Advances a swietlikWyscigSkrpt's ktoryNr only when it enters the checkpoint whose wlasnyNr
 * matches, so the checkpoints count in order. Checkpoint 10 resets ktoryNr to 0 whatever its
 * current value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class checkPntSkrpt : MonoBehaviour
{
    [SerializeField]
    private int wlasnyNr;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "swietlik")
        {
            if (wlasnyNr == other.gameObject.GetComponent<swietlikWyscigSkrpt>().ktoryNr && wlasnyNr!=10)
            {
                other.gameObject.GetComponent<swietlikWyscigSkrpt>().ktoryNr++;
            }
            else if(wlasnyNr == 10)
            {
                other.gameObject.GetComponent<swietlikWyscigSkrpt>().ktoryNr=0;
            }
        }
    }
}
