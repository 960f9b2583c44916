/*
 * Moves a bird in a coroutine that runs every 0.025 s. On each tick it either steps toward a
 * target or drifts by a fixed local offset, and then turns to face that target. The target is
 * nieto while gonNieto is true and checkPoint while it is false. gonNieto starts true here, and
 * birdTrigSkrpt changes it on contact with the player or the checkBird object. The bird's sound
 * plays only while it chases nieto.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class birdSkrpt : MonoBehaviour
{
    public bool FirstContact;
    public bool gonNieto;
    public Text winLoseTxt;
    public GameObject nieto;
    [SerializeField]
    private Transform checkPoint;
    private float spadek;

    void Start()
    {
        gonNieto = true;
        StartCoroutine("Lec");
    }

    IEnumerator Lec()
    {
        while (true)
        {
            // The integer Random.Range excludes 5, so each case from 1 to 4 is equally likely.
            // Half the ticks step toward the target, and the other half apply one of two forward
            // translations with a small wobble.
            switch (Random.Range(1, 5))
            {
                case 1:
                    if (gonNieto == true)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, nieto.transform.position, 0.16f);
                    }
                    if (gonNieto == false)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, checkPoint.position, 0.17f);
                    }
                    break;
                case 2:
                    if (gonNieto == true)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, nieto.transform.position, 0.16f);
                    }
                    if (gonNieto == false)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, checkPoint.position, 0.17f);
                    }
                    break;
                case 3:
                    transform.Translate(0.02f, 0.02f, 0.14f);
                    break;
                case 4:
                    transform.Translate(-0.02f, -0.02f, 0.15f);
                    break;
            }
            if (gonNieto == true)
            {
                transform.LookAt(nieto.transform);
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
            if (gonNieto == false)
            {
                transform.LookAt(checkPoint);
                GetComponent<AudioSource>().Stop();
            }
            // Clearing the z angle after LookAt keeps the bird from rolling.
            this.transform.localRotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, 0);
            // Step sizes are per tick, not multiplied by deltaTime. For example, 0.16 per 0.025 s
            // comes to about 6.4 units per second.
            yield return new WaitForSeconds(0.025f);
        }
    }
}
