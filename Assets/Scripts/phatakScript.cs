/*
 * Runs a train level's overlays and its level crossing. It cycles the crossing gates through timed
 * raise and lower swings with matching lights, and blinks warnings as the engine's
 * TrainSpeedControl reports a station, a fuel stop or low fuel. It ends play on empty fuel or once
 * life runs out. Start hides every panel but help and schedules the first raise five seconds
 * later. Each Update keeps one panel visible and sets the driving HUD from the pause and game-over
 * flags. Only while neither flag is set and help is hidden does it run the gate, warning and crash
 * checks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class phatakScript : MonoBehaviour {
	/// <summary>
	/// isphatakopen and isphatakclose take turns: openphatak sets the first, and the finished raise
	/// swing clears it and starts closephatak. That sets the second ten seconds later, and the
	/// finished lower swing clears it and starts openphatak again.
	/// </summary>
	private bool isphatakopen;
	private bool isphatakclose;
	/// <summary>
	/// Public, and nothing in this class lowers it; once it is zero or less, Update starts the
	/// crash sequence.
	/// </summary>
	public int life=2;
	private bool iscrash;
	private GameObject engine;
	/// <summary>
	/// These latches make each warning blink once; only isStationCmng is cleared again, when the
	/// engine stops reporting a station, so every station gets its own blink.
	/// </summary>
	private bool isfuelcoming;
	private bool isStationCmng;
	private bool isfuelending;
	public bool ispause;
	public bool isgameover;
	private bool iscrossahead;
	public bool isHelpScreen;
	/// <summary>
	/// Start sets this to true and nothing here clears it, so km stays hidden until it is cleared
	/// from outside.
	/// </summary>
	public bool isokbutton;
	public bool isslidertouch;
	public bool issliderdrag;

	public GameObject crash;
	public GameObject fuel;
	public GameObject fuelstationcoming;
	public GameObject fuelending;
	public GameObject pauseMenu;
	public GameObject cross;
	public GameObject signal;
	public GameObject help;
	public GameObject slider;
	public GameObject graylight1;
	public GameObject graylight2;
	public GameObject redLight;
	public GameObject greenLight;
	public GameObject speed;
	public GameObject km;
	public GameObject rate;
	public GameObject stationComing;
	
	/// <summary>
	/// Statics outlive scene loads, so a scene name that SetValueForStation does not match keeps
	/// the previous scene's TerrainName.
	/// </summary>
	public static string TerrainName;
	public static int stationNumber;
	// Use this for initialization
	void Start () {
		SetValueForStation ();
		isokbutton = true;
		isHelpScreen = false;
		isfuelcoming = false;
		isStationCmng = false;
		isfuelending = false;
		iscrossahead = false;
		ispause = false;
		isgameover = false;
		isphatakopen=false;
		isphatakclose=false;
		StartCoroutine(openphatak());
		help.SetActive(true);
		signal.SetActive(false);
		cross.SetActive(false);
		crash.SetActive (false);
		fuel.SetActive (false);
		pauseMenu.SetActive (false);
		fuelstationcoming.SetActive (false);
		fuelending.SetActive (false);
		slider.SetActive(true);
		km.SetActive(false);
		rate.SetActive(false);
		// Cached by name for the fuel and station reads; the crossing check looks the engine up by
		// tag each frame instead.
		engine = GameObject.Find ("Engine");
	}

	void SetValueForStation(){
		if (Application.loadedLevelName == "temp") {
			TerrainName = "desert";
		}
		if (Application.loadedLevelName == "Track2FreeMode") {
			TerrainName = "forest";
		}
		if (Application.loadedLevelName == "Track3FreeMode") {
			TerrainName = "city";
		}

	}

	IEnumerator closephatak()
	{
		yield return new WaitForSeconds(10f);
		isphatakclose=true;
	}
	IEnumerator openphatak()
	{
		yield return new WaitForSeconds(5f);
		isphatakopen=true;
	}
	/// <summary>
	/// Called when a raise swing ends: red sprite off, green on. The end of the lower swing
	/// switches them back.
	/// </summary>
	void off()
	{
		GameObject.Find("RedLight").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.FindGameObjectWithTag ("green").GetComponent<SpriteRenderer> ().enabled = true;
	}
	/// <summary>
	/// Three on-off cycles of 0.2 s each, 1.2 s in all, ending hidden; the next two coroutines
	/// follow the same pattern. WaitForSeconds uses scaled time, so a blink stalls while
	/// Time.timeScale is zero.
	/// </summary>
	IEnumerator showfuelcoming()
	{
		fuelstationcoming.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		fuelstationcoming.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		fuelstationcoming.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		fuelstationcoming.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		fuelstationcoming.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		fuelstationcoming.SetActive (false);
	}

	IEnumerator showStationComing()
	{
		stationComing.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		stationComing.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		stationComing.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		stationComing.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		stationComing.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		stationComing.SetActive (false);
	}

	IEnumerator showfuelending()
	{
		// The sound plays once through the legacy audio shortcut before the panel starts blinking.
		GameObject.Find ("fuelending").audio.Play ();
		fuelending.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (false);
	}

	IEnumerator signalbreak()
	{
		// Waits the length of the break1 clip on the first phataksingh found, so the crash panel
		// appears after the break animation.
		yield return new WaitForSeconds (GameObject.FindGameObjectWithTag ("phataksingh").animation ["break1"].length);
		// GetInt gives 0 for a missing key, so the first crash shows the rate prompt (0 % 3 == 0)
		// unless rated is 1. After that it shows at counts 3, 6 and so on.
		int rateus = PlayerPrefs.GetInt("rateusfakhar");
		int rated = PlayerPrefs.GetInt("ratedfakhar");
		print (rateus);
		if (rateus % 3 == 0  && rated!=1) {

			rate.SetActive(true);
				
				}
		rateus++;
		PlayerPrefs.SetInt("rateusfakhar", rateus);
		crash.SetActive(true);
		// Time stops only after the panel is shown; the ad request is a message to the object
		// named UnityAds.
		Time.timeScale = 0f;
		GameObject.Find ("UnityAds").SendMessage ("ShowUnityVideo");

	}
	IEnumerator showcrossahead()
	{
		// Same blink pattern with 0.4 s steps, 2.4 s in all.
		cross.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		cross.SetActive(false);
		yield return new WaitForSeconds(0.4f);
		cross.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		cross.SetActive(false);
		yield return new WaitForSeconds(0.4f);
		cross.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		cross.SetActive(false);

	}
	// Update is called once per frame
	void Update () {
		// Priority chain: the first active panel in the order fuel, help, signal, cross, crash,
		// pause, fuel ending, fuel station coming hides the others. For example, with help and
		// cross both active, help wins and cross is hidden. stationComing is not part of the
		// chain.
		if(fuel.activeInHierarchy)
		{
			
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive (false);
			pauseMenu.SetActive (false);
			fuelstationcoming.SetActive (false);
			fuelending.SetActive (false);
		}
		else if(help.activeInHierarchy)
		{

			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive (false);
			fuel.SetActive (false);
			pauseMenu.SetActive (false);
			fuelstationcoming.SetActive (false);
			fuelending.SetActive (false);
		}
		else if(signal.activeInHierarchy)
		{
			help.SetActive(false);
			cross.SetActive(false);
			crash.SetActive (false);
			fuel.SetActive (false);
			pauseMenu.SetActive (false);
			fuelstationcoming.SetActive (false);
			fuelending.SetActive (false);
		}
		else if(cross.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			crash.SetActive (false);
			fuel.SetActive (false);
			pauseMenu.SetActive (false);
			fuelstationcoming.SetActive (false);
			fuelending.SetActive (false);
		}
		else if(crash.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			fuel.SetActive (false);
			pauseMenu.SetActive (false);
			fuelstationcoming.SetActive (false);
			fuelending.SetActive (false);
		}
		else if(pauseMenu.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive (false);
			fuel.SetActive (false);
			fuelstationcoming.SetActive (false);
			fuelending.SetActive (false);
		}
		else if(fuelending.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive (false);
			fuel.SetActive (false);
			pauseMenu.SetActive (false);
			fuelstationcoming.SetActive (false);
		}
		else if(fuelstationcoming.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive (false);
			fuel.SetActive (false);
			pauseMenu.SetActive (false);
			fuelending.SetActive (false);
		}
		// Game over or pause hides the driving HUD; otherwise it is shown, with km only once
		// isokbutton is false.
		if (isgameover || ispause) {
			slider.SetActive(false);
			graylight1.SetActive(false);
			graylight2.SetActive(false);
			redLight.SetActive(false);
			greenLight.SetActive(false);
			km.SetActive(false);
			speed.SetActive(false);
		} else if (!isgameover || !ispause) {
			slider.SetActive(true);
			graylight1.SetActive(true);
			graylight2.SetActive(true);
			redLight.SetActive(true);
			greenLight.SetActive(true);
			if(!isokbutton){
			km.SetActive(true);
			}
			speed.SetActive(true);
		}
		// Everything down to the end of Update sits inside this check, including the gate swings,
		// the low-fuel warning and the crash check, so all of it halts while paused, after game
		// over or while help is shown.
		if (!isgameover && !ispause && !help.activeInHierarchy) {
			if (!iscrossahead) {
				// Fires when the engine's x lies between cross and crossend while the gates are
				// lowering. iscrossahead is never cleared here, so this happens once per scene.
				if (GameObject.FindGameObjectWithTag ("Engine").transform.position.x > GameObject.Find ("cross").transform.position.x) {
					if (GameObject.FindGameObjectWithTag ("Engine").transform.position.x < GameObject.Find ("crossend").transform.position.x && isphatakclose) {

						iscrossahead = true;
						StartCoroutine (showcrossahead ());

					}
				}
			}
			// Fuel below zero ends play. On the next frame isgameover skips this block, and the
			// fuel panel leads the priority chain.
			if (engine.GetComponent<TrainSpeedControl> ().fuelval < 0) {
				isgameover = true;
				fuelending.SetActive (false);
				fuel.SetActive (true);
				Time.timeScale = 0f;
				GameObject.Find ("UnityAds").SendMessage ("ShowUnityVideo");
			
			}

			if (engine.GetComponent<TrainSpeedControl> ().isfuelstationcoming && !isfuelcoming) {
				isfuelcoming = true;
				StartCoroutine (showfuelcoming ());
			}

			if (engine.GetComponent<TrainSpeedControl> ().isStationComing && !isStationCmng) {
				isStationCmng = true;
				StartCoroutine (showStationComing ());
			}
			if (!engine.GetComponent<TrainSpeedControl> ().isStationComing) {
				isStationCmng = false;
		}

		// Shown once per scene at fuel under 30, since isfuelending is cleared only in Start.
		if (engine.GetComponent<TrainSpeedControl> ().fuelval < 30 && !isfuelending) {
			isfuelending = true;
			print ("FuelEnding");
			StartCoroutine (showfuelending ());
		}

		if (isphatakopen && !iscrash) {
			// Gates are looked up by tag each frame while a swing runs.
			GameObject[] phataks = GameObject.FindGameObjectsWithTag ("phatak");
			foreach (GameObject p in phataks) {
				// The turn is 0.9 degrees per frame, not per second, so swing speed follows frame
				// rate. Turned past vertical, x reads as 180 - x, never below 270, so the swing
				// stops at its last step above 270: from 358, 97 frames to 270.7.
				if (p.transform.eulerAngles.x - .9f > 270) {
					p.transform.Rotate (new Vector3 (-.9f, 0, 0));//phatak
				}	
				// Each gate is checked on its own, so every gate reaching that step in the same pass
				// calls off() and starts its own closephatak.
				if (p.transform.eulerAngles.x - .9f <= 270) {
					isphatakopen = false;
					off ();
					StartCoroutine (closephatak ());
				}
			}
		}
		if (isphatakclose && !iscrash) {
			GameObject[] phataks = GameObject.FindGameObjectsWithTag ("phatak");
			foreach (GameObject p in phataks) {
				// Lower swing: a gate below 359 turns 0.9 per frame and skips the end check. From
				// 270.7, 98 steps reach 358.9 and a 99th about 359.8, which passes the check. The
				// gate is then set to 358, where the raise swing starts, the lights go red, and
				// openphatak schedules the next raise five seconds later.
				if (p.transform.eulerAngles.x > 265 && p.transform.eulerAngles.x < 359) {
					p.transform.Rotate (new Vector3 (.9f, 0, 0));//phatak
					continue;
				}
				if (p.transform.eulerAngles.x > 359) {
					isphatakclose = false;
					GameObject.FindGameObjectWithTag ("green").GetComponent<SpriteRenderer> ().enabled = false;
					GameObject.Find ("RedLight").GetComponent<SpriteRenderer> ().enabled = true;
					p.transform.eulerAngles = new Vector3 (358, p.transform.eulerAngles.y, p.transform.eulerAngles.z);
					StartCoroutine (openphatak ());
				}
			}
		}
		// The loop body does not use j, so each polySurface492 object repeats the same work. With
		// two of them and one phataksingh, break1 plays twice and two signalbreak coroutines
		// start, each advancing the rate counter. Setting isgameover keeps this from running on
		// later frames.
		GameObject[] polySurface492s = GameObject.FindGameObjectsWithTag ("polySurface492");
		GameObject[] phatakSinghs = GameObject.FindGameObjectsWithTag ("phataksingh");
		for (int j=0;j<polySurface492s.Length;j++) {
			if (life <= 0) {
				iscrash=true;
				isgameover=true;
				foreach (GameObject p in phatakSinghs) {
					p.animation.Play("break1");
					StartCoroutine (signalbreak ());
				}
			}
				
		}
		}

	}
}
