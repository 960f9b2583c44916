/*
 * Each TakeDamage removes 10 Life. When Life reaches 0, the larwa adds one to the shared punkty,
 * spawns wybuchLarwa and destroys itself.
 */
using UnityEngine;

public class larwaSkrpt : MonoBehaviour
{
    public float Life=300;
    private GameObject wybuchLarwa;
    bool dead;

    // Start is called before the first frame update
    void Start()
    {
        wybuchLarwa = Resources.Load("wybuchLarwa") as GameObject;
    }
    public void TakeDamage()
    {
        Life=Life-10;
        // With the default of 300, this takes 30 hits. dead stops a repeat score if more damage
        // arrives before Destroy takes effect.
        if (Life <= 0 && dead==false)
        {
            dead = true;
            ZapisGry.zapisGry.punkty = ZapisGry.zapisGry.punkty + 1;
            GameObject go = Instantiate(wybuchLarwa, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
