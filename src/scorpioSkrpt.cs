/*
 * Every 0.1 s, casts a ray straight down from cel. If it hits something and cel is within 50
 * units, the NavMeshAgent's destination becomes that hit point. Once ZapisGry.zapisGry.koniec is
 * true, the agent's speed is set to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class scorpioSkrpt : MonoBehaviour
{
    [SerializeField]
    private GameObject cel;
    NavMeshAgent agent;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        StartCoroutine("Szukaj");
    }
    IEnumerator Szukaj()
    {
        while (true)
        {
            RaycastHit hit;
            // The destination is the surface point below the target rather than the target itself,
            // so a target above the ground still gives a point on the surface.
            if (Physics.Raycast(cel.transform.position, -Vector3.up, out hit) && Vector3.Distance(cel.transform.position, transform.position) < 50)
            {
                agent.SetDestination(hit.point);
            }
            yield return new WaitForSeconds(0.1f);
            // Checked after the wait; destinations keep updating, but with zero speed the agent
            // stops moving.
            if (ZapisGry.zapisGry.koniec)
            {
                agent.speed = 0f;
            }
        }
    }
}
