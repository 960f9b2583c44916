/*
 * Reacts to the player entering this trigger according to the shared ZapisGry.zapisGry.poziom. At
 * 7 it sets poziom to 71 and loads the "jama" scene. At 71 it either flags a win or sends nieto
 * and the camera back to pozycjaStartowa and pauses the game.
 */
using UnityEngine;

public class TunnelSensor : MonoBehaviour
{
    [SerializeField]
    private GameObject startkoniecPanel;
    [SerializeField]
    private UnityEngine.UI.Text startPanelTxt;
    [SerializeField]
    private Transform pozycjaStartowa;
    [SerializeField]
    private GameObject cam;
    [SerializeField]
    private GameObject nieto;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && ZapisGry.zapisGry.poziom == 7)
        {
            // Setting 71 before LoadScene matters because the ZapisGry object survives the load,
            // so a later entry takes the second branch.
            ZapisGry.zapisGry.poziom = 71;

            UnityEngine.SceneManagement.SceneManager.LoadScene("jama");
        }
        else if (other.gameObject.tag == "Player" && ZapisGry.zapisGry.poziom == 71)
        {
            // punkty goes up by one for each larwa that larwaSkrpt destroys, so with 14 the player
            // is sent back to the start.
            if (ZapisGry.zapisGry.punkty >= 15)
            {
                nieto.GetComponent<nietoSkrpt>().wygrana = true;
                ZapisGry.zapisGry.koniec = true;
            }
            else
            {
                nieto.GetComponent<nietoSkrpt>().StopLot();
                nieto.transform.position = pozycjaStartowa.position;
                nieto.transform.rotation = pozycjaStartowa.rotation;
                cam.transform.position = pozycjaStartowa.position;
                cam.transform.rotation = pozycjaStartowa.rotation;
                // A timeScale of 0 halts time-scaled motion, so the reset pose holds while the
                // panel is shown.
                Time.timeScale = 0;
                startkoniecPanel.SetActive(true);
                startPanelTxt.text = "You need to eat all 15 maggots before flying out. Little bat needs full belly!";
            }
        }
    }
}
