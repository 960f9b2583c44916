/*
 * Drives the player bat in one level scene: it reads the current level from
 * ZapisGry.zapisGry.poziom, plays a timed intro for that level, and then, on start, swaps from the
 * intro camera to the play camera and runs a flight or walking coroutine that moves the bat from
 * device tilt. Shared flags such as flying, doPrzodu, dotykaGory and wJaskini are written by the
 * public button and contact methods and read on each tick of those coroutines, and several of them
 * are cleared again every tick. Update watches height for the owl timer. Once
 * ZapisGry.zapisGry.koniec turns true, Update builds the end screen a single time, advancing and
 * saving the level on most wins. Every coroutine is started and stopped by a name string, so those
 * strings must match the method names exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class nietoSkrpt : MonoBehaviour {

	public bool dziabnal=false;
	/// <summary>
	/// True while the flight coroutine drives the bat, false while walking; Update steers by tilt
	/// only when it is false, and the look views restore cam only when it is true.
	/// </summary>
	public bool flying=false;
	/// <summary>
	/// Read by each movement tick, copied into wJaskini2 and then cleared (except on level 71), so
	/// it counts as inside only if it is set true again before every tick.
	/// </summary>
	public bool wJaskini= false;

	/// <summary>
	/// Refilled by LiczCzas on each tick with the active objects tagged swietlik; an empty result
	/// ends the final race.
	/// </summary>
	private GameObject[] swietliki;
	/// <summary>
	/// Win flag read when the end screen is built; it is set here for levels 6, 10 and 11, and it
	/// is public so other code can write it.
	/// </summary>
	public bool wygrana=false;

	/// <summary>
	/// Animator taken from cialo in Start; every SetBool and speed change in this class goes
	/// through it, so cialo must carry one.
	/// </summary>
	Animator zestawAnimacji;

	[SerializeField]
	private GameObject leadersBtn;


	[SerializeField]
	private GameObject actioncam;
	[SerializeField]
	private Transform owocSrodkowy;

	[SerializeField]
	private GameObject cialo;
	[SerializeField]
	private GameObject cam;
	[SerializeField]
	private GameObject startCam;
	[SerializeField]
	private GameObject cam2;
	[SerializeField]
	private GameObject downCam;
	[SerializeField]
	private GameObject backCam;
	[SerializeField]
	private GameObject spotLight;

	private bool doPrzodu=false;

	[SerializeField]
	private Text fasttxt;

	[SerializeField]
	private Text introTxt;
	[SerializeField]
	private Text menuTytulTxt;
	[SerializeField]
	private Text menuTxt;
	[SerializeField]
	private Text koniecTxt;
	[SerializeField]
	private Text koniecTytulTxt;

	[SerializeField]
	private GameObject introPanel;
	[SerializeField]
	private GameObject startPanel;
	[SerializeField]
	private GameObject graPanel;
	[SerializeField]
	private GameObject koniecPanel;
	[SerializeField]
	private GameObject instrukcjePanel;

	[SerializeField]
	private GameObject sowaPanel;
	[SerializeField]
	private GameObject sowaPic;
	[SerializeField]
	private GameObject sowaObj;

	[SerializeField]
	private GameObject jaskPic;

	[SerializeField]
	private GameObject firefliesPic;
	[SerializeField]
	private GameObject fruitPic;

	[SerializeField]
	private GameObject fireflyIkona;
	[SerializeField]
	private GameObject owocIkona;

	[SerializeField]
	private GameObject[] caveFlies;

	[SerializeField]
	private GameObject raceCheckpoints;
	[SerializeField]
	private GameObject raceFireFly;
	[SerializeField]
	private GameObject[] raceBats;


	[SerializeField]
	private GameObject[] owoce;

	[SerializeField]
	private GameObject ptakIkona, nietoIkona;
	[SerializeField]
	private GameObject ptakPic, ptak;

	[SerializeField]
	private GameObject flachaPic, flachaIkona, flachaPasek;
	[SerializeField]
	private GameObject konObj;

	[SerializeField]
	private GameObject larwaPic, larwaIkona;
	[SerializeField]
	private GameObject czujnikTunele;

	[SerializeField]
	private GameObject powozObj, powozPic;

	[SerializeField]
	private GameObject kamien1wrota, kamien2wrota;
	[SerializeField]
	private GameObject[] swietlikiJaskinia2;
	[SerializeField]
	private GameObject jask2Pic;

	[SerializeField]
	private GameObject gniazdoPic, gniazdoObj, jajkoIkona;

	[SerializeField]
	private GameObject fliesFruitObj, fliesFruitPic;
	[SerializeField]
	private Text ilosc, ilosc1, ilosc2, ilosc3;


	[SerializeField]
	private GameObject nieto1Ikona, nieto2Ikona, nieto3Ikona;


	/// <summary>
	/// Forward distance per glide tick: each 0.025 s flight tick moves the bat this far along its
	/// own forward axis. Diving caps it at 0.1 and climbing floors it at 0.
	/// </summary>
	private float ostatniaPredkosc=0.01f;
	/// <summary>
	/// Vertical step per glide tick. It stays 0 while the bat has speed, then drops by 0.001 per
	/// tick to -0.02, so a stalled bat sinks at most 0.02 per tick, about 0.8 units per second.
	/// </summary>
	private float spadek=0;

	/// <summary>
	/// Set by DotykaGory and cleared at the end of each movement tick, so it blocks fast flight or
	/// forward walking only for the tick after a contact report.
	/// </summary>
	private bool dotykaGory=false;
	/// <summary>
	/// Set by DotykaTylGory and cleared at the end of each IdzGyro tick; it blocks backward walking
	/// for that tick only.
	/// </summary>
	private bool dotykaTylGory=false;

	private bool lookinDown=false;
	private bool lookinBack=false;

	/// <summary>
	/// True while the owl timer runs; it keeps Update from restarting SowaLapie every frame and
	/// lets it know when to cancel.
	/// </summary>
	private bool sowaWidzi=false;

	/// <summary>
	/// Set once gameplay begins; until then the owl check in Update never fires, even while the
	/// intro camera moves the bat.
	/// </summary>
	private bool zaczete=false;

	/// <summary>
	/// Copy of wJaskini from the latest movement tick, used by the owl check in Update; Start sets
	/// it true on level 71.
	/// </summary>
	private bool wJaskini2=false;

	private bool konJest=false;
	/// <summary>
	/// Grows by 20 for each second in which PijKrew sees horse contact; 600 wins, which means 30
	/// seconds with contact.
	/// </summary>
	private float konKrew;

	/// <summary>
	/// Accumulated yaw in degrees, changed by sideways tilt and used as the Y angle whenever the
	/// bat's rotation is rebuilt.
	/// </summary>
	private float skret=0;

	static System.Action<bool> nu;
	static System.Action<bool> nv;

	/// <summary>
	/// Zero until the end screen is built, then the level number it was built for; because that
	/// number is non-zero, Update does not build the screen again.
	/// </summary>
	private int poz = 0;

	// Use this for initialization
	void Start () {

		poz = 0;
		// Clears the end flag and all score counters held in the shared ZapisGry.zapisGry object,
		// so values left from an earlier run do not carry into this one.
		ZapisGry.zapisGry.koniec = false;
		ZapisGry.zapisGry.punkty = 0;
		ZapisGry.zapisGry.punktyPtak = 0;
		ZapisGry.zapisGry.punktyNieto = 0;
		ZapisGry.zapisGry.punkty1 = 0;
		ZapisGry.zapisGry.punkty2 = 0;
		ZapisGry.zapisGry.punkty3 = 0;

		// Level 71 starts frozen and already counts as inside the cave, so the owl check cannot
		// fire. No intro branch matches 71, and its Zaczynaj branch restores the time scale.
		if (ZapisGry.zapisGry.poziom != 71) {
					Time.timeScale = 1;
		} else {
			Time.timeScale = 0;
			wJaskini =true;
			wJaskini2 =true;
		}
		Input.gyro.enabled = true;

		zestawAnimacji = cialo.GetComponent<Animator> ();
		// Marked as flying from the start, so Update does not apply its walking-mode steering
		// while the intro and the flight loop run.
		flying = true;

		// Started by name so that StopCoroutine with the same string can cancel them; Zacznij
		// cancels Sleep2 when play begins.
		StartCoroutine ("Intro");
		StartCoroutine("Sleep2");
	}

	/// <summary>
	/// Started from the end screen after the time scale is set to 0.01, so this 0.6 s scaled wait
	/// lasts about 60 real seconds before the screen may dim again.
	/// </summary>
	private IEnumerator Sleep (){
		yield return new WaitForSeconds (0.6f);
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	/// <summary>
	/// Lets the screen follow system sleep settings if the player stays 60 s on the intro or menu;
	/// Zacznij stops it once play starts.
	/// </summary>
	private IEnumerator Sleep2 (){
		yield return new WaitForSeconds (60f);
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}


	/// <summary>
	/// Plays the scripted text sequence for the current level, then shows the start panel with that
	/// level's picture and menu texts. For level 1 the steps take about 12.9 s: waits of 2 s and 1
	/// s, nine 0.1 s fade steps, then waits of 1, 2, 1, 2 and 3 s. All waits use scaled time, and
	/// level 71 matches no branch, so the coroutine ends at once.
	/// </summary>
	private IEnumerator Intro(){
		if (ZapisGry.zapisGry.poziom == 1) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "Wake up!";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			// Fades the black overlay from alpha 0.9 down to 0.1 in steps of 0.1, one step every
			// 0.1 s, and then hides it.
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "There was a storm...";
			yield return new WaitForSeconds (2f);
			introTxt.text = "...and you are lost.";
			yield return new WaitForSeconds (1f);
			// Starts the intro camera animation; two seconds later the zwin bool folds the wings,
			// ready for Zaczynaj to open them.
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "Let's find a new home!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			jaskPic.SetActive (true);
		}
		// Level 1 keeps the menu texts already set in the scene; from level 2 on, each branch
		// writes its own menu title and description.
		if (ZapisGry.zapisGry.poziom == 2) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "Should not sleep here.";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "Bat hungry! Need food...";
			yield return new WaitForSeconds (2f);
			introTxt.text = "There are lights in the cave...";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "FIREFLIES!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			fireflyIkona.SetActive (true);
			firefliesPic.SetActive (true);
			menuTytulTxt.text = "Catch 5 Fireflies";
			menuTxt.text = "Fly back to your home cave and try to catch all 5 fireflies. It is hard flying in small spaces but it can be useful and fireflies are delicious! Don't worry. That nasty owl can't catch you in your cave. \n \n (Tap FAST again to slow down.)";
		}

		if (ZapisGry.zapisGry.poziom == 3) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "You are hungry again.";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "Tonight there is only 1 firefly...";
			yield return new WaitForSeconds (2f);
			introTxt.text = "...and 3 other bats!";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "LET'S RACE!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			firefliesPic.SetActive (true);
			menuTytulTxt.text = "Race For The Fly";
			menuTxt.text = "Find a firefly flying low in the forest and try to catch it first. There are 3 other hungry bats so you need to hurry! Follow the bats to find the fly.";
		}

		if (ZapisGry.zapisGry.poziom == 4) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "No fireflies to see.";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "But above your home cave...";
			yield return new WaitForSeconds (2f);
			introTxt.text = "Tasty fruits on the top of the red hill.";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "LET'S PICK THEM NOW!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			fruitPic.SetActive (true);
			// The three fruits are enabled here, while the menu is showing, and not in Zaczynaj as
			// other levels' objects are.
			owoce [0].SetActive (true);
			owoce [1].SetActive (true);
			owoce [2].SetActive (true);
			menuTytulTxt.text = "Pick 3 Fruits";
			menuTxt.text = "Pick fruit on top of the hill but be quick and hide from the owl. That owl is always hungry just like you.";

		}

		if (ZapisGry.zapisGry.poziom == 5) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "It's not safe!";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "An oilbird is here.";
			yield return new WaitForSeconds (2f);
			introTxt.text = "It's trying to move into your cave.";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "YOU NEED TO FIGHT!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			ptakPic.SetActive (true);
			menuTytulTxt.text = "Fight For Home";
			menuTxt.text = "You need to bite first. This oilbird will fly to your cave and back to you. Whoever bites 10 times first is the winner. Don't turn your back to the bird!";

		}
		if (ZapisGry.zapisGry.poziom == 6) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "Can you hear tapping?";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "It sounds like a horse.";
			yield return new WaitForSeconds (2f);
			introTxt.text = "Bat can have a sweet drink tonight!";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "VAMPIRE STYLE!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			flachaPic.SetActive (true);
			menuTytulTxt.text = "Ride A Horse";
			menuTxt.text = "You need to tap FLY WALK to land on a horse. Tilt your device to walk. You can train walking on the ground first to learn. Stay on the horse for 30 seconds to drink enough.";
		}

		if (ZapisGry.zapisGry.poziom == 7) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "You had no food for days now...";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "...but there was a small earthquake.";
			yield return new WaitForSeconds (2f);
			introTxt.text = "Maybe the underground entrance will work now.";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "LET'S DIG!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			larwaPic.SetActive (true);
			menuTytulTxt.text = "Glowing Maggots";
			menuTxt.text = "Find the square entrance to an underground maze. Eat all 15 maggots. Watchout for red scorpions! Use LOOK DOWN and LOOK BACK to see where they are.";
		}

		if (ZapisGry.zapisGry.poziom == 8) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "Grrrrr... It's your tummy...";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "You can hear tapping... and sqeaking.";
			yield return new WaitForSeconds (2f);
			introTxt.text = "That's a horse and carriage!";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "FIND FOOD INSIDE!?";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			powozPic.SetActive (true);
			menuTytulTxt.text = "All You Can Eat";
			menuTxt.text = "Try to pick up all the food in the carriage. Be careful! Do not touch the sleeping passanger. He might get scared and smash you!";
		}

		if (ZapisGry.zapisGry.poziom == 9) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "Earth shook again this night.";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "Another cave opened in the red rock.";
			yield return new WaitForSeconds (2f);
			introTxt.text = "There could be some bugs in there.";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "LET'S FIND OUT!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			jask2Pic.SetActive (true);
			menuTytulTxt.text = "Only One Chance";
			menuTxt.text = "These 4 fireflies are easy to scare. You need to catch all 4 first time or they will hide.";
		}

		if (ZapisGry.zapisGry.poziom == 10) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "What is rattling above you?";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "Something new is on top of your favorite tree.";
			yield return new WaitForSeconds (2f);
			introTxt.text = "Can you eat something new tonight?";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "FLY UP AND SEE!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			gniazdoPic.SetActive (true);
			menuTytulTxt.text = "Something New For Supper";
			menuTxt.text = "There is something new on your menu tonight. It's on top of your tree, so be carefull with the owl.";
		}

		if (ZapisGry.zapisGry.poziom == 11) {
			yield return new WaitForSeconds (2f);
			introTxt.text = "Tonight is THE NIGHT!";
			yield return new WaitForSeconds (1f);
			GetComponent<AudioSource> ().Play ();
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.9f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.8f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.7f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.6f);
			yield return new WaitForSeconds (0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.4f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.3f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.2f);
			yield return new WaitForSeconds(0.1f);
			introPanel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.1f);
			yield return new WaitForSeconds(0.1f);
			introPanel.SetActive (false);
			yield return new WaitForSeconds (1f);
			introTxt.text = "There are many flies and fruits.";
			yield return new WaitForSeconds (2f);
			introTxt.text = "And 3 other bats in the chase.";
			yield return new WaitForSeconds (1f);
			startCam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (2f);
			zestawAnimacji.SetBool ("zwin", true);
			introTxt.text = "GET THEM FIRST!";
			yield return new WaitForSeconds (3f);
			introTxt.text = "";
			startPanel.SetActive (true);
			// The leaders button is offered on the final level's menu and hidden again by Zaczynaj
			// when the race starts.
			leadersBtn.SetActive (true);
			fliesFruitPic.SetActive (true);
			menuTytulTxt.text = "The Final Race";
			menuTxt.text = "To win you need to collect as many flies and fruits in shortest time. For every collected fruit or fly 10 points (1 second) will be deducted. \n \n (Tap LEADERS to compare your score online with other players.)";
		}
	}

	/// <summary>
	/// Begins play. It starts Zaczynaj, keeps the screen awake, and cancels the pending Sleep2
	/// timeout and any ZamknijSkrzydlaPo, which would otherwise fold the wings after Zaczynaj has
	/// opened them.
	/// </summary>
	public void Zacznij(){
		StartCoroutine ("Zaczynaj");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StopCoroutine ("ZamknijSkrzydlaPo");
		StopCoroutine("Sleep2");
	}
	/// <summary>
	/// Per-level start sequence: it swaps panels, opens the wings, waits 1.5 s, switches from
	/// startCam to cam, starts LecGyro, sets zaczete and then enables that level's objects. Only
	/// the branch that matches poziom runs.
	/// </summary>
	private IEnumerator Zaczynaj(){

		if (ZapisGry.zapisGry.poziom == 1) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			instrukcjePanel.SetActive (true);
			// Freezes time after showing the instructions; LecGyro below runs one tick and then
			// waits until TimeScale resumes time.
			Time.timeScale = 0f;
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
		}
		if (ZapisGry.zapisGry.poziom == 2) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			fireflyIkona.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			caveFlies [0].SetActive (true);
			caveFlies [1].SetActive (true);
			caveFlies [2].SetActive (true);
			caveFlies [3].SetActive (true);
			caveFlies [4].SetActive (true);
		}
		if (ZapisGry.zapisGry.poziom == 3) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			raceCheckpoints.SetActive (true);
			raceFireFly.SetActive (true);
			raceBats [0].SetActive (true);
			raceBats [1].SetActive (true);
			raceBats [2].SetActive (true);
		}
		if (ZapisGry.zapisGry.poziom == 4) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			owocIkona.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
		}
		if (ZapisGry.zapisGry.poziom == 5) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			ptakIkona.SetActive (true);
			nietoIkona.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			ptak.SetActive (true);
		}
		if (ZapisGry.zapisGry.poziom == 6) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			flachaIkona.SetActive (true);
			flachaPasek.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			konObj.SetActive (true);

			StartCoroutine ("PijKrew");
		}
		if (ZapisGry.zapisGry.poziom == 7) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			larwaIkona.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			czujnikTunele.SetActive (true);

		}

		// Time must be restored before the wait, because under the zero time scale set in Start
		// this 1.5 s WaitForSeconds would never finish. This branch also keeps the current camera.
		if (ZapisGry.zapisGry.poziom == 71) {
			Time.timeScale = 1;
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			StartCoroutine ("LecGyro");
			zaczete = true;
		}

		if (ZapisGry.zapisGry.poziom == 8) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			powozObj.SetActive (true);
		}
		if (ZapisGry.zapisGry.poziom == 9) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			fireflyIkona.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			kamien1wrota.SetActive (false);
			kamien2wrota.SetActive (false);
			swietlikiJaskinia2 [0].SetActive (true);
			swietlikiJaskinia2 [1].SetActive (true);
			swietlikiJaskinia2 [2].SetActive (true);
			swietlikiJaskinia2 [3].SetActive (true);
		}
		if (ZapisGry.zapisGry.poziom == 10) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			jajkoIkona.SetActive (true);
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			gniazdoObj.SetActive (true);
			kamien1wrota.SetActive (false);
			kamien2wrota.SetActive (false);
		}

		if (ZapisGry.zapisGry.poziom == 11) {
			startPanel.SetActive (false);
			graPanel.SetActive (true);
			nietoIkona.SetActive (true);
			nieto1Ikona.SetActive (true);
			nieto2Ikona.SetActive (true);
			nieto3Ikona.SetActive (true);
			ilosc1.text = "0";
			ilosc2.text = "0";
			ilosc3.text = "0";
			zestawAnimacji.SetBool ("zwin", false);
			yield return new WaitForSeconds (1.5f);
			startCam.SetActive (false);
			cam.SetActive (true);
			StartCoroutine ("LecGyro");
			zaczete = true;
			fliesFruitObj.SetActive (true);
			// LiczCzas runs only on level 11, where elapsed time is the score.
			StartCoroutine ("LiczCzas");
			kamien1wrota.SetActive (false);
			kamien2wrota.SetActive (false);
			leadersBtn.SetActive (false);
		}
	}

	/// <summary>
	/// Race clock for level 11. Every 0.1 s it adds 1 to the player's counter and to the three
	/// rival counters, so 25 s of play gives punkty 250. When no active object tagged swietlik
	/// remains, the player wins only with a count strictly lower than all three rivals, the game
	/// ends, and a lower count replaces rekord.
	/// </summary>
	private IEnumerator LiczCzas(){
		while (!ZapisGry.zapisGry.koniec) {
			yield return new WaitForSeconds (0.1f);
			ZapisGry.zapisGry.punkty++;
			ZapisGry.zapisGry.punkty1++;
			ZapisGry.zapisGry.punkty2++;
			ZapisGry.zapisGry.punkty3++;
			ilosc.text = ZapisGry.zapisGry.punkty.ToString ();
			ilosc1.text = ZapisGry.zapisGry.punkty1.ToString ();
			ilosc2.text = ZapisGry.zapisGry.punkty2.ToString ();
			ilosc3.text = ZapisGry.zapisGry.punkty3.ToString ();
			// FindGameObjectsWithTag returns only active objects, so an item that has been
			// disabled no longer counts.
			swietliki = GameObject.FindGameObjectsWithTag ("swietlik");
			if (swietliki.Length == 0) {
				// A tie with any rival does not set wygrana.
				if (ZapisGry.zapisGry.punkty < ZapisGry.zapisGry.punkty1 && ZapisGry.zapisGry.punkty < ZapisGry.zapisGry.punkty2
				    && ZapisGry.zapisGry.punkty < ZapisGry.zapisGry.punkty3) {
					wygrana = true;
				}
				ZapisGry.zapisGry.koniec = true;
				// A rekord of 0 means none is stored yet; otherwise only a lower time replaces it
				// and is saved.
				if (ZapisGry.zapisGry.rekord == 0 || ZapisGry.zapisGry.punkty < ZapisGry.zapisGry.rekord) {
					ZapisGry.zapisGry.rekord = ZapisGry.zapisGry.punkty;
					ZapisGry.zapisGry.SaveToFile ();
				}
			}
		}
	}

	/// <summary>
	/// Closes the instruction panel and restores normal time after level 1's frozen start, which
	/// lets the waits in the flight loop run again.
	/// </summary>
	public void TimeScale(){
		Time.timeScale = 1f;
		instrukcjePanel.SetActive (false);
	}

	/// <summary>
	/// Toggles fast mode, playing the sound only when turning it on. Both movement loops read
	/// doPrzodu on every tick, and IdzLec and StopLot reset it.
	/// </summary>
	public void Szybko(){
		if (!doPrzodu) {
			doPrzodu = true;
			GetComponent<AudioSource> ().Play ();
		} else {
			doPrzodu = false;
		}
	}

	/// <summary>
	/// Flight loop, one tick every 0.025 s of scaled time (40 per second). Each tick moves the bat,
	/// by a fixed fast step or by the glide speed plus sink, and then reads Input.acceleration: x
	/// steers and banks, and z pitches and changes glide speed. The z bands overlap; where they do,
	/// the rotation set by the last band wins, while all the speed changes add up.
	/// </summary>
	private IEnumerator LecGyro(){
		// Gravity is off because this loop moves the transform directly; IdzGyro turns it back on.
		GetComponent<Rigidbody> ().useGravity = false;
		while (true) {
			// Fast flight needs no contact report in the last tick. It moves 0.15 per tick, 6
			// units per second, and cancels sinking.
			if (doPrzodu && !dotykaGory) {
				fasttxt.color = Color.red;
				zestawAnimacji.SetBool ("zlot", false);
				zestawAnimacji.SetBool ("stoi", false);
				zestawAnimacji.SetBool ("idzTyl", false);
				zestawAnimacji.SetBool ("idz", false);
				zestawAnimacji.SetBool ("wzlot", true);
					zestawAnimacji.speed = 3;
				transform.Translate (0, 0, 0.15f);
					// Stored so that leaving fast mode starts the glide from this speed, although
					// the dive band below can cap it to 0.1 in the same tick.
					ostatniaPredkosc = 0.15f;
					spadek = 0;
			} else {
				fasttxt.color = Color.grey;
				zestawAnimacji.SetBool ("zlot", true);
				zestawAnimacji.SetBool ("stoi", false);
	            zestawAnimacji.SetBool ("idzTyl", false);
				zestawAnimacji.SetBool ("idz", false);
				zestawAnimacji.SetBool ("wzlot", false);
					zestawAnimacji.speed = 1;
					// Glide: move down by spadek and forward by the last speed, both along the
					// bat's local axes.
					transform.Translate (0, spadek, ostatniaPredkosc);
			}

			// Outside the ±0.06 dead zone, sideways tilt adds x*20 degrees of yaw per tick and
			// banks the body by -x*50 degrees. For example, x = 0.3 gives 6 degrees per tick (240
			// per second) and a -15 degree bank.
			if (Input.acceleration.x < -0.06f) {
				skret += Input.acceleration.x * 20;
				cialo.transform.localRotation = Quaternion.Euler (0f, 0f,-Input.acceleration.x*50);
			}
			if (Input.acceleration.x > 0.06f) {
				skret += Input.acceleration.x * 20;
				cialo.transform.localRotation = Quaternion.Euler (0f, 0f,-Input.acceleration.x*50);
			}
			// Inside the dead zone the bank returns to level, but the accumulated yaw stays where
			// it was.
			if (Input.acceleration.x > -0.06f) {
				if (Input.acceleration.x < 0.06f) {
					cialo.transform.localRotation = Quaternion.Euler (0f, 0f, 0);
				}
			}
			// Dive band, z between -0.9 and -0.61: the pitch is 250*-(z+0.6) degrees, so z = -0.8
			// gives 50. Sinking stops, and speed rises by -z/500 per tick (0.0016 at -0.8) up to
			// 0.1. For z at or below -0.9, no band changes rotation or speed.
			if (Input.acceleration.z < -0.61f) {
				if (Input.acceleration.z > -0.9f) {
					transform.rotation = Quaternion.Euler (250*-(Input.acceleration.z+0.6f), skret, 0f);
					spadek = 0;
					ostatniaPredkosc += -Input.acceleration.z/500;
					if (ostatniaPredkosc > 0.1f) {
							ostatniaPredkosc = 0.1f;
					}
				}
			}
			// Climb band, z between -0.6 and -0.01: the pitch comes out negative, so z = -0.3
			// gives -77.5. Without fast mode, speed falls by 0.001+(z+0.61)/500 per tick (0.00162
			// at -0.3), and once it reaches 0 the bat begins to sink.
			if (Input.acceleration.z > -0.6f) {
				if (Input.acceleration.z < -0.01f) {
					transform.rotation = Quaternion.Euler (250*-(Input.acceleration.z+0.61f), skret, 0f);
					if (!doPrzodu) {
						ostatniaPredkosc -= 0.001f+(Input.acceleration.z+0.61f)/500;
					if (ostatniaPredkosc < 0) {
						ostatniaPredkosc=0;
							spadek -= 0.001f;
							if (spadek < -0.02f) {
								spadek = -0.02f;
							}
					}
				}
				}
			}
			// Level band, z between -0.64 and -0.59. It overlaps both bands above and runs last,
			// so its zero pitch wins. At z = -0.62 the dive band first adds 0.00124 to speed and
			// this band then takes 0.001 off, a net gain of 0.00024 per tick.
			if (Input.acceleration.z < -0.59f) {
				if (Input.acceleration.z > -0.64f) {
					transform.rotation = Quaternion.Euler (0, skret, 0f);
					if (!doPrzodu) {
						ostatniaPredkosc -= 0.001f;
					if (ostatniaPredkosc < 0) {
							ostatniaPredkosc=0;

							spadek -= 0.001f;
							if (spadek < -0.02f) {
								spadek = -0.02f;
							}
					}
				}
				}
			}
			if (doPrzodu) {
				zestawAnimacji.SetBool ("wzlot", true);
			} else {
				zestawAnimacji.SetBool ("wzlot", false);
			}
			// The contact flag lasts one tick, so DotykaGory must report again to keep fast flight
			// blocked.
			dotykaGory = false;

			// On level 8 the action camera is on only while the bat is within 6 units of
			// owocSrodkowy.
			if (ZapisGry.zapisGry.poziom == 8) {
				if (Vector3.Distance (transform.position, owocSrodkowy.transform.position) < 6) {
					actioncam.SetActive (true);
				} else {
					actioncam.SetActive (false);
				}
			}

			// Copies the cave flag for Update and then clears it except on level 71, so wJaskini2
			// stays true only if wJaskini is set again before each tick.
			if (wJaskini) {
				wJaskini2 = true;
			} else {
				wJaskini2 = false;
			}

			if (ZapisGry.zapisGry.poziom != 71) {
				wJaskini = false;
			}
			// A scaled wait: it stalls while the time scale is 0, which is how level 1's
			// instruction pause holds the bat still.
			yield return new WaitForSeconds (0.025f);
		}
	}

	/// <summary>
	/// Walking loop, one tick every 0.05 s with gravity on. z below -0.61 walks forward, z above
	/// -0.55 walks backward, and -0.61 to -0.5 shows the standing clip; fast mode doubles both the
	/// step and the animation rate. Each step grows with tilt up to a cap equal to the formula's
	/// value at the limit, so speed does not jump there.
	/// </summary>
	private IEnumerator IdzGyro(){
		GetComponent<Rigidbody> ().useGravity = true;
		while (true) {

			if (Input.acceleration.z < -0.61f && !dotykaGory) {
				zestawAnimacji.SetBool ("zlot", false);
				zestawAnimacji.SetBool ("stoi", false);
				zestawAnimacji.SetBool ("idzTyl", false);
				zestawAnimacji.SetBool ("idz", true);
				zestawAnimacji.SetBool ("wzlot", false);
				if (!doPrzodu) {
					fasttxt.color = Color.grey;
					// The forward step is -(z+0.6)/4 per tick, so z = -0.8 gives 0.05. Beyond
					// -0.89 it holds at 0.0725, which is the formula's value at -0.89.
					if (Input.acceleration.z > -0.89f) {
						transform.Translate (0, 0, -((Input.acceleration.z + 0.6f) / 4));
						zestawAnimacji.speed = 1 + -(Input.acceleration.z + 0.6f) * 4;
					} else {
						transform.Translate (0, 0, 0.0725f);
						zestawAnimacji.speed = 1 + (0.29f) * 4;
					}
				} else {
					fasttxt.color = Color.red;
					if (Input.acceleration.z > -0.89f) {
						transform.Translate (0, 0, -((Input.acceleration.z + 0.6f) / 2));
						zestawAnimacji.speed = 1 + -(Input.acceleration.z + 0.6f) * 8;
					} else {
						transform.Translate (0, 0, 0.145f);
						zestawAnimacji.speed = 1 + (0.29f) * 8;
					}
				}
			}
			// The backward step is -(z+0.56)/4, which is negative here, so z = -0.3 gives -0.065.
			// From -0.011 on it holds at -0.13725, the formula's value at -0.011.
			if (Input.acceleration.z > -0.55f && !dotykaTylGory) {
				zestawAnimacji.SetBool ("zlot", false);
				zestawAnimacji.SetBool ("stoi", false);
				zestawAnimacji.SetBool ("idzTyl", true);
				zestawAnimacji.SetBool ("idz", false);
				zestawAnimacji.SetBool ("wzlot", false);
				if (!doPrzodu) {
					fasttxt.color = Color.grey;
					if (Input.acceleration.z < -0.011f) {
						transform.Translate (0, 0, -((Input.acceleration.z + 0.56f) / 4));
						zestawAnimacji.speed = 1 + (Input.acceleration.z + 0.56f) * 4;
					} else {
						transform.Translate (0, 0, -0.13725f);
						zestawAnimacji.speed = 1 + (0.549f) * 4;
					}
				} else {
					fasttxt.color = Color.red;
					if (Input.acceleration.z < -0.011f) {
						transform.Translate (0, 0, -((Input.acceleration.z + 0.56f) / 2));
						zestawAnimacji.speed = 1 + (Input.acceleration.z + 0.56f) * 8;
					} else {
						transform.Translate (0, 0, -0.2745f);
						zestawAnimacji.speed = 1 + (0.549f) * 8;
					}
				}
			} 
			// This standing band overlaps the backward band between -0.55 and -0.5. Because it
			// runs last, that range shows the standing clip at speed 0.1 while the backward step
			// above still applies.
			if (Input.acceleration.z <= -0.5f) {
				if (Input.acceleration.z >= -0.61f) {
					if (!doPrzodu) {
						fasttxt.color = Color.grey;
					} else {
						fasttxt.color = Color.red;
					}
					zestawAnimacji.speed = 0.1f;
					zestawAnimacji.SetBool ("zlot", false);
					zestawAnimacji.SetBool ("stoi", true);
					zestawAnimacji.SetBool ("idzTyl", false);
					zestawAnimacji.SetBool ("idz", false);
					zestawAnimacji.SetBool ("wzlot", false);
				}
			}
			// Both contact flags and the cave flag follow the same one-tick rule as in LecGyro.
			dotykaGory = false;
			dotykaTylGory = false;
			if (wJaskini) {
				wJaskini2 = true;
			} else {
				wJaskini2 = false;
			}

			if (ZapisGry.zapisGry.poziom != 71) {
				wJaskini = false;
			}
			yield return new WaitForSeconds (0.05f);
		}
	}
	// Update is called once per frame
	void Update () {
		// While walking, sideways tilt past the dead zone turns the bat 1 degree per frame, and
		// the rotation is rebuilt each frame with no pitch or roll.
		if (!flying) {
			if (Input.acceleration.x < -0.06f) {
				skret-=1;
			}
			if (Input.acceleration.x > 0.06f) {
				skret+=1;
			}
			transform.rotation = Quaternion.Euler (0f, skret, 0f);
		}
		// Owl check: above height 8, after play has begun and outside the cave, it starts
		// SowaLapie once. Dropping below 7.9 or entering the cave cancels it and collapses
		// sowaPanel. The 0.1 gap keeps a bat hovering near 8 from toggling the timer every frame.
		if (transform.position.y > 8f && !sowaWidzi && zaczete && !wJaskini2) {
			sowaWidzi = true;
			sowaPic.SetActive (true);
			StartCoroutine ("SowaLapie");
		} else {
			if (transform.position.y < 7.9f && sowaWidzi && zaczete || wJaskini2 && sowaWidzi && zaczete) {
				sowaWidzi = false;
				sowaPic.SetActive (false);
				sowaPanel.GetComponent<RectTransform> ().sizeDelta = new Vector2 (45f, 0.1f);
				StopCoroutine ("SowaLapie");
			}
		}

		// Level 10 is won as soon as punkty equals 3.
		if (ZapisGry.zapisGry.poziom == 10 && ZapisGry.zapisGry.punkty == 3) {
			wygrana = true;
			ZapisGry.zapisGry.koniec = true;
		}
		// Runs once: poz takes the level number, which is non-zero, so later frames skip this
		// block.
		if (ZapisGry.zapisGry.koniec && poz == 0) {
			
			StopCoroutine ("SowaLapie");
			poz = ZapisGry.zapisGry.poziom;
			graPanel.SetActive (false);
			koniecPanel.SetActive (true);
			StopCoroutine ("LecGyro");
			StopCoroutine ("IdzGyro");
			// Slows the world nearly to a stop instead of pausing it, so scaled waits still
			// advance slowly; Sleep's 0.6 s becomes about 60 real seconds.
			Time.timeScale = 0.01f;

			StartCoroutine ("Sleep");

			// On a win, each branch writes the next level into poziom and saves; on a loss, poziom
			// is left unchanged.
			if (poz == 1) {
				if (wygrana) {
					koniecTxt.text = "You found your new home. Well done, little bat! You must be hungry by now. Let's find some bugs!";
					ZapisGry.zapisGry.poziom = 2;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Remember to stay low. Let's try again!";
				}
			}
			if (poz == 2) {
				koniecTytulTxt.text = "Catch 5 Fireflies";
				if (wygrana) {
					koniecTxt.text = "That should keep you strong, little bat. Other bats showed up in your valley but for now let's go to sleep, as the sun will rise soon.";
					ZapisGry.zapisGry.poziom = 3;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Let's try again! Remember, you can tap FAST button again to slow down.";
				}
			}
			if (poz == 3) {
				koniecTytulTxt.text = "Race For The Fly";
				if (wygrana) {
					koniecTxt.text = "One firefly is still better than an empty belly. You are the fastest bat in this valley!";
					ZapisGry.zapisGry.poziom = 4;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Let's try again! You can try to cut a shorter path to get closer fast.";
				}
			}
			if (poz == 4) {
				koniecTytulTxt.text = "Pick 3 Fruits";
				if (wygrana) {
					koniecTxt.text = "Tasty!!! You got all the fruit and escaped the owl.";
					ZapisGry.zapisGry.poziom = 5;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Pick just one fruit at the time and hide from the owl.";
				}
			}
			if (poz == 5) {
				koniecTytulTxt.text = "Fight For Home";
				if (wygrana) {
					koniecTxt.text = "Oil bird lost! You get to keep your cave. This nasty bird needs to keep on looking.";
					ZapisGry.zapisGry.poziom = 6;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Always try to look straight at the bird, when it's attacking. It will always come straight from the cave.";
				}
			}
			if (poz == 6) {
				koniecTytulTxt.text = "Ride A Horse";
				if (wygrana) {
					koniecTxt.text = "Well done. You drank enough to stay well for days.";
					ZapisGry.zapisGry.poziom = 7;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Keep on moving on the horse to stay on it. Flying from behind and walking forward after landing can help.";
				}
			}
			// Level 7 writes text only on a loss, and neither of its outcomes changes poziom; the
			// move to level 8 is written only in the level 71 branch.
			if (poz == 7) {
				koniecTytulTxt.text = "Glowing Maggots";
				if (!wygrana) {
					koniecTxt.text = "Too bad! Find a square entrance at the edge of the forest and go inside.";
				}
			}
				if (poz == 71) {
					if (wygrana) {
						koniecTxt.text = "Full belly of delicious maggots. This should keep you strong for a few days.";
						ZapisGry.zapisGry.poziom = 8;
						ZapisGry.zapisGry.SaveToFile ();
					} else {
						koniecTxt.text = "A scorpion got you! Lead the scorpions away behind walls and always watchout.";
					}
				}
			if (poz == 8) {
				koniecTytulTxt.text = "All You Can Eat";
				if (wygrana) {
					koniecTxt.text = "Nice flying! You filled your belly without waking up the passanger!";
					ZapisGry.zapisGry.poziom = 9;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Flying slowly from behind is the best option probably.";
				}
			}
			if (poz == 9) {
				koniecTytulTxt.text = "Only One Chance";
				if (wygrana) {
					koniecTxt.text = "You are becoming a precision pilot! You got them all first time!";
					ZapisGry.zapisGry.poziom = 10;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Try using the FAST button next time more carefully to control speed.";
				}
			}
			if (poz == 10) {
				koniecTytulTxt.text = "Something New For Supper";
				if (wygrana) {
					koniecTxt.text = "Good timing and eggs are very nutritious!";
					ZapisGry.zapisGry.poziom = 11;
					ZapisGry.zapisGry.SaveToFile ();
				} else {
					koniecTxt.text = "Too bad. Try a better timing next time.";
				}
			}
			// The final level never changes poziom; it only shows the leaders button and the
			// result text.
			if (poz == 11) {
				leadersBtn.SetActive (true);
				koniecTytulTxt.text = "The Final Race";
				if (wygrana) {
					koniecTxt.text = "You're the best! Challenge your friends and compare scores on the LEADER BOARD! Perfect your strategy.";
				} else {
					koniecTxt.text = "Too bad. Try a better route next time. You still can check your place on the leader board!";
				}
			}
		}
	}

	/// <summary>
	/// Reports contact. It blocks fast flight and forward walking for the current tick, pushes the
	/// bat back by twice its glide speed (0.2 units at 0.1) with the current sink, and zeroes the
	/// glide speed so the bat must build it up again.
	/// </summary>
	public void DotykaGory(){
		dotykaGory = true;
		transform.Translate (0, spadek,-ostatniaPredkosc*2);
		ostatniaPredkosc = 0;
	}

	/// <summary>
	/// Blocks backward walking until the end of the current IdzGyro tick.
	/// </summary>
	public void DotykaTylGory(){
		dotykaTylGory = true;
	}

	/// <summary>
	/// Toggles between flying and walking, leaving fast mode each time. Taking off lifts the bat 1
	/// unit, zeroes glide speed and switches back to cam. Landing swaps to cam2 and starts IdzGyro,
	/// which turns gravity on.
	/// </summary>
	public void IdzLec(){
		if (!flying) {
			doPrzodu = false;
			transform.Translate (0, 1f, 0);
			flying = true;
			StopCoroutine ("IdzGyro");
			cam.SetActive (true);
			cam2.SetActive (false);
			ostatniaPredkosc = 0;
			StartCoroutine ("LecGyro");
		} else {
			doPrzodu = false;
			flying = false;
			StopCoroutine ("LecGyro");
			cam.SetActive (false);
			cam2.SetActive (true);
			StartCoroutine ("IdzGyro");
		}
	}

	/// <summary>
	/// Only one look view runs at a time; a request made while either view is active is ignored.
	/// </summary>
	public void LookDown(){
		if (!lookinDown && !lookinBack) {
			lookinDown = true;
			StartCoroutine ("LookDownRuty");
		}
	}
	public void LookBack(){
		if (!lookinBack && !lookinDown) {
			lookinBack = true;
			StartCoroutine ("LookBackRuty");
		}
	}

	/// <summary>
	/// Shows downCam with the spotlight off for 0.5 s of scaled time, then turns cam back on only
	/// while flying, because cam2 stays active while walking.
	/// </summary>
	private IEnumerator LookDownRuty(){
		cam.SetActive (false);
		spotLight.SetActive (false);
		downCam.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		downCam.SetActive (false);
		spotLight.SetActive (true);
		cam.SetActive (flying);
		lookinDown = false;
	}

	/// <summary>
	/// Same as LookDownRuty but with backCam; lookinBack is cleared only after the view ends.
	/// </summary>
	private IEnumerator LookBackRuty(){
		cam.SetActive (false);
		spotLight.SetActive (false);
		backCam.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		backCam.SetActive (false);
		spotLight.SetActive (true);
		cam.SetActive (flying);
		lookinBack = false;
	}

	/// <summary>
	/// Touching an object tagged facet or kopyto ends the level without setting wygrana, so the
	/// result is a loss unless wygrana was already true.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "facet" || collision.gameObject.tag == "kopyto") {

			ZapisGry.zapisGry.koniec = true;
			ilosc.GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Owl timer: sowaPanel's height grows by 3 every 0.1 s, starting from 1, and once past 350 it
	/// flashes between 1 and the current height every 0.05 s. The loop reaches 400 after 133 steps,
	/// about 13.3 s, then enables sowaObj and turns the spotlight off 0.5 s later. Update stops the
	/// timer if the bat drops below 7.9 or enters the cave.
	/// </summary>
	private IEnumerator SowaLapie(){
		float i = 1f;
		while (i < 400) {
			sowaPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(45f, i);
			i += 3;
			if (i > 350f) {
				sowaPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(45f, 1);
			}
			yield return new WaitForSeconds (0.05f);
			if (i > 350f) {
				sowaPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(45f, i);
			}
			yield return new WaitForSeconds (0.05f);
		}
		sowaObj.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		spotLight.SetActive (false);
	}

	/// <summary>
	/// Opens the wings with a sound and folds them again after 2 s, unless Zacznij cancels
	/// ZamknijSkrzydlaPo first.
	/// </summary>
	public void OtworzSkrzydla(){
		zestawAnimacji.SetBool ("zwin", false);
		GetComponent<AudioSource> ().Play ();
		StartCoroutine ("ZamknijSkrzydlaPo");
	}

	IEnumerator ZamknijSkrzydlaPo(){
		yield return new WaitForSeconds (2f);
		zestawAnimacji.SetBool ("zwin", true);
	}

	/// <summary>
	/// Only while walking, contact with an object tagged kon sets konJest and replaces konObj with
	/// that object; PijKrew consumes the flag once per second.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "kon" && !flying) {
			konObj = other.gameObject;
			konJest = true;
		}

	}

	/// <summary>
	/// Horse meter for level 6. Each 1 s tick that saw contact since the last tick adds 20 to
	/// konKrew and sets the bar height to that value; 600, reached after 30 such ticks, wins.
	/// Because konJest is cleared every tick, contact must continue through each second, and the
	/// drinking sound stops on any tick without it.
	/// </summary>
	private IEnumerator PijKrew(){
		while (true) {
			if (konJest){
				konKrew+=20;
				flachaPasek.GetComponent<RectTransform>().sizeDelta = new Vector2(961, konKrew);
				konJest = false;
				fasttxt.GetComponent<AudioSource>().Play();
				if (konKrew >= 600) {
					wygrana = true;
					ZapisGry.zapisGry.koniec = true;
					fasttxt.GetComponent<AudioSource>().Stop();
					StopCoroutine ("PijKrew");
				}
			} else {
				fasttxt.GetComponent<AudioSource>().Stop();
			}
			yield return new WaitForSeconds (1f);
		}
	}

	/// <summary>
	/// Leaves the end screen: it stops the pending Sleep, shows the video ad if one is ready, and
	/// loads glowna, except after a loss on level 71, which loads jama.
	/// </summary>
	public void Next(){
		StopCoroutine ("Sleep");
		if (UnityEngine.Advertisements.Advertisement.IsReady ("video")) {
			UnityEngine.Advertisements.Advertisement.Show ("video");
		}
		if (ZapisGry.zapisGry.poziom == 71) {
			if (wygrana) {
				UnityEngine.SceneManagement.SceneManager.LoadScene ("glowna");
			} else {
				UnityEngine.SceneManagement.SceneManager.LoadScene ("jama");
			}
		} else {
			UnityEngine.SceneManagement.SceneManager.LoadScene ("glowna");
		}
	}

	/// <summary>
	/// Halts the flight loop and leaves fast mode with the gliding clip; skret is zeroed, so the
	/// next rotation built from it faces yaw 0.
	/// </summary>
	public void StopLot(){
		skret = 0;
		StopCoroutine ("LecGyro");
		doPrzodu = false;

		zestawAnimacji.SetBool ("zlot", true);
		zestawAnimacji.SetBool ("stoi", false);
		zestawAnimacji.SetBool ("idzTyl", false);
		zestawAnimacji.SetBool ("idz", false);
		zestawAnimacji.SetBool ("wzlot", false);
	}

	/// <summary>
	/// Signs the player in, then reports rekord to the leaderboard given by
	/// Constants.leaderboard_best_bats, and opens the leaderboard UI only if the report succeeds.
	/// The report callback is stored in the static nu. A failed sign-in does nothing.
	/// </summary>
	public void OpenLiders(){
		Social.localUser.Authenticate((bool success)=> {
			if (success) {
				nu=(bool success2)=> {
					if (success2) {
						GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(Constants.leaderboard_best_bats);
					}
				};
				Social.ReportScore(ZapisGry.zapisGry.rekord, Constants.leaderboard_best_bats, nu);
			}
		});
	}


	/// <summary>
	/// Opens a fixed URL when num is 1; any other value does nothing.
	/// </summary>
	public void Wiecej(int num){
		if (num == 1){
			string restOfTheURL = "store/apps/details?id=com.jalleto.flarehorse";
			Application.OpenURL( "https://play.google.com/" + restOfTheURL );
		}
	}
}
