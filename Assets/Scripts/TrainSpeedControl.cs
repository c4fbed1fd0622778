/*
 * Drives a train along the x axis from a UI slider and manages its fuel gauge, engine sound,
 * station stops and track recycling. Start reads saved choices and caches scene objects found by
 * name or tag. Update then runs each frame, but only while the help object of the phatakScript on
 * "Train_Modified" is hidden. The slider sets limit, speed steps toward it, and the object moves
 * by speed times frame time. Fuel drains while limit is nonzero and refills at a fuel stop.
 * Stopping between station markers records the path number in phatakScript.stationNumber and loads
 * the station scene.
 */
using UnityEngine;

public class TrainSpeedControl : MonoBehaviour
{
	GameObject Engine;
		public GameObject Engine1,Engine2;
		public GameObject Wagon1,Wagon2,Wagon3,Wagon4,Wagon5;
	 	GameObject[] Wagons;
		UISlider speedControl;
		/// <summary>
		/// Current speed in units per second; it steps toward limit each frame, and negative values
		/// mean the train is reversing.
		/// </summary>
		public float speed;
		/// <summary>
		/// Target speed chosen from the slider band: negative values run in reverse, 0 means stop,
		/// and forward values go up to 20.
		/// </summary>
		public float limit;
		public float time;
		int gamemode;
		/// <summary>
		/// When true, speed above limit falls by 0.1 per frame; when false, speed above limit
		/// holds. Every slider band clears this flag on the engine and on all wagons.
		/// </summary>
		public bool isBrake;
		bool isfuelmeter;
		bool isrefilled,iscrash;
		public bool isfuelstationcoming;
		public bool isStationComing;
		GameObject resetPoint, resetPoint1,resetPoint2,resetPoint3;
		GameObject resetPointend, resetPoint1end;
		GameObject reverse;
		GameObject reverseend;
		GameObject reverse1, reverse1end;
		GameObject fuel,fuelstartpoint,stationStartPoint,fuelendpoint,stationEndPoint,fuelstationcoming;
		GameObject stationComing, stationEnding;
		/// <summary>
		/// Fuel level from 0 (empty) to 110 (full). It drains 0.044 per frame while a speed is
		/// selected, so a full tank lasts 2500 frames, and it refills at 0.44 per frame.
		/// </summary>
		public float fuelval;
		GameObject stNear,stNearStart,stNearEnd;
		float distance,endDistance;
		float[] val = new float[3];
		int minimumValue;
		/// <summary>
		/// Screen position of the fuel meter at start, used to ease the meter back after a refill.
		/// </summary>
		Vector3 fuelmeteroriginalposition;
		/// <summary>
		/// Caches scene objects once. The station markers found by tag seed stNear, stNearStart and
		/// stNearEnd, so the per-frame checks have a target before any marker is near.
		/// </summary>
		void Start ()
		{
			fuelmeteroriginalposition = GameObject.Find ("FuelMeter").transform.position;
				Engine = GameObject.FindGameObjectWithTag ("Engine");
						
				 
				Wagons = GameObject.FindGameObjectsWithTag ("Wagon");
				resetPoint = GameObject.Find ("ResetPoint");	
		resetPoint1 = GameObject.Find ("ResetPoint1");	
				resetPoint2 = GameObject.Find ("ResetPoint2");	
		resetPoint3 = GameObject.Find ("ResetPoint3");	
				resetPointend = GameObject.Find ("ResetPointend");
				resetPoint1end = GameObject.Find ("ResetPoint1end");
				reverse = GameObject.Find ("Reverse");
		reverse1 = GameObject.Find ("Reverse1");
				reverseend = GameObject.Find ("Reverseend");
				reverse1end = GameObject.Find ("Reverse1end");
				fuel = GameObject.Find("FuelNeedle");
				fuelstartpoint = GameObject.FindGameObjectWithTag("startpoint");
				fuelendpoint = GameObject.FindGameObjectWithTag("endpoint");
				fuelstationcoming = GameObject.FindGameObjectWithTag("fuelstationcoming");
				stationComing = GameObject.FindGameObjectWithTag("stationIsComing");

				stationEnding = GameObject.FindGameObjectWithTag("stationEnding");

				stationStartPoint = GameObject.FindGameObjectWithTag("stationStartPointTAG");
				stationEndPoint = GameObject.FindGameObjectWithTag("stationEndPointTAG");
		stNear = stationComing;
		stNearStart = stationStartPoint;
		stNearEnd = stationEndPoint;
		fuelval = 110;

				 
				time = 60;
				
				gamemode = PlayerPrefs.GetInt ("GameMode");
				speedControl = GameObject.FindGameObjectWithTag ("SpeedControl").GetComponent<UISlider> ();

				speed = 0;
				isBrake = false;
				iscrash = false;
				isfuelmeter = false;
				isrefilled = true;
				isfuelstationcoming = false;
		isStationComing = false;
				// Both engines are hidden first so that only the one saved under "Engine" shows; a
				// saved value other than 1 or 2 leaves neither visible.
				Engine1.SetActive (false);
				Engine2.SetActive (false);
				
				 // A saved value from 1 to 5 activates the matching wagon object; any other value
				 // activates none.
				 int wagon = PlayerPrefs.GetInt("Wagon");
				if(wagon == 1)
				{
					Wagon1.SetActive(true);
				}
				else if(wagon == 2)
				{
					Wagon2.SetActive(true);
				}
				else if(wagon == 3)
				{
					Wagon3.SetActive(true);
				}
				else if(wagon == 4)
				{
					Wagon4.SetActive(true);
				}
				else if(wagon == 5)
				{
					Wagon5.SetActive(true);
				}
					 int engine = PlayerPrefs.GetInt("Engine");
				if(engine == 1)
				{
					Engine1.SetActive(true);
				}
				 else if(engine == 2)
				{
					Engine2.SetActive(true);
				}
				
			}

	
	/// <summary>
	/// Picks the station start and end markers lying more than 0 and less than 20 units from
	/// "Box009". If none qualifies, the previous choice stays. The loop count is the number of
	/// "stationIsComing" objects, and when several markers qualify the last one found wins.
	/// </summary>
	void GetEndPointObject()
	{
				for(int i=0;i<GameObject.FindGameObjectsWithTag("stationIsComing").Length;i++)
			{	
			distance = Vector3.Distance(GameObject.Find("Box009").transform.position, GameObject.FindGameObjectsWithTag("stationStartPointTAG")[i].transform.position);
			
			if(distance < 20 && distance >0)
			{
				stNearStart = GameObject.FindGameObjectsWithTag("stationStartPointTAG")[i].transform.gameObject;
			}

		}
				for(int j=0;j<GameObject.FindGameObjectsWithTag("stationIsComing").Length;j++)
				{	
			endDistance = Vector3.Distance(GameObject.Find("Box009").transform.position, GameObject.FindGameObjectsWithTag("stationEndPointTAG")[j].transform.position);
			
			if(endDistance < 20 && endDistance > 0)
			{
				stNearEnd = GameObject.FindGameObjectsWithTag("stationEndPointTAG")[j].transform.gameObject;
			}
			
		}
	}
	/// <summary>
	/// Chooses the "stationIsComing" marker within 10 units of "Box009". Its parent name "path1",
	/// "path2" or "path3" maps to phatakScript.stationNumber 1, 2 or 3; any other parent name
	/// leaves the number unchanged.
	/// </summary>
	void GetPathNumber()
	{
		for(int i=0;i<GameObject.FindGameObjectsWithTag("stationIsComing").Length;i++)
		{	
			distance = Vector3.Distance(GameObject.Find("Box009").transform.position, GameObject.FindGameObjectsWithTag("stationIsComing")[i].transform.position);

			if(distance < 10 && distance >0)
			{
				stNear = GameObject.FindGameObjectsWithTag("stationIsComing")[i].transform.gameObject;
			}
			print("parent name is ??" + stNear.transform.parent.name);
		}

		if(stNear.transform.parent.name == "path1")
		{
			phatakScript.stationNumber = 1;
		}
		if(stNear.transform.parent.name == "path2")
		{
			phatakScript.stationNumber = 2;
		}
		if(stNear.transform.parent.name == "path3")
		{
			phatakScript.stationNumber = 3;
		}

	}
	/// <summary>
	/// Sets isStationComing when any of the first three "stationIsComing" markers is more than 2
	/// and less than 20 units from "Box009"; the 2-unit floor clears the flag once the train is
	/// almost on a marker.
	/// </summary>
	void FindNextObject()
	{
		float distance1 = Vector3.Distance(GameObject.Find("Box009").transform.position, GameObject.FindGameObjectsWithTag("stationIsComing")[0].transform.position);
		float distance2 = Vector3.Distance(GameObject.Find("Box009").transform.position, GameObject.FindGameObjectsWithTag("stationIsComing")[1].transform.position);
		float distance3 = Vector3.Distance(GameObject.Find("Box009").transform.position, GameObject.FindGameObjectsWithTag("stationIsComing")[2].transform.position);
		if((distance1 < 20 && distance1 >2) || (distance2 < 20 && distance2 > 2) || (distance3 < 20 && distance3 > 2)){
			isStationComing = true;
		}
		else
		{
			isStationComing = false;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// All per-frame work is skipped while the help screen shows, so during that time the train
		// neither moves nor burns fuel.
		if (!GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().help.activeInHierarchy) {
			if (GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().isgameover || GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().ispause) {
				GameObject.Find ("trainrunning").audio.Stop ();
			}
			
			
			// Engine sound: pitch rises to 1 once speed reaches 4. A stopped sound restarts at
			// pitch 0.7 when speed is 1 or more, and at 0.8 when speed is 1 or less. For speeds
			// from 0 up to 1, the pause below runs last and wins within the same frame, while
			// reverse speeds keep playing.
			if (speed >= 4f && GameObject.Find ("trainrunning").audio.isPlaying == true && GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().isgameover == false && GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().ispause == false) {
				GameObject.Find ("trainrunning").audio.pitch = 1f;
			}
			
			if (speed >= 1f && GameObject.Find ("trainrunning").audio.isPlaying == false && GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().isgameover == false && GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().ispause == false) {
				GameObject.Find ("trainrunning").audio.Play ();
				GameObject.Find ("trainrunning").audio.pitch = .7f;
			}
			
			if (speed <= 1f && GameObject.Find ("trainrunning").audio.isPlaying == false && GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().isgameover == false && GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().ispause == false) {
				GameObject.Find ("trainrunning").audio.Play ();
				GameObject.Find ("trainrunning").audio.pitch = .8f;
			}
			
			if (speed < 1f && speed >= 0f) {
				GameObject.Find ("trainrunning").audio.Pause ();
			}

		// Latches true once the engine passes the fuel-station marker on x; it is not reset here.
		if (Engine.transform.position.x > fuelstationcoming.transform.position.x && isfuelstationcoming == false) {
			isfuelstationcoming = true;
		}



		FindNextObject();
			// Snaps near-zero speed to exactly 0 when stopping. The 0.05 and 0.1 steps can leave
			// speed just beside zero, and the equality checks below need an exact 0.
			if(limit == 0f && speed < 1f && speed > -1f)
			{
				speed =0;
			}
			GetEndPointObject();
			// Stopped with the engine between the nearest station start and end markers on x:
			// record the path number, then load the "trainStaion" scene.
			if(limit == 0f && speed == 0f)
					{
							if(Engine.transform.position.x < stNearEnd.transform.position.x)
							{
								if(Engine.transform.position.x > stNearStart.transform.position.x )
								{
									GetPathNumber ();
									print("change view ");
									Application.LoadLevel("trainStaion");
								}
							}
					 }
					 	GetPathNumber();
					// Stopped at the fuel stop (engine x above fuelendpoint and below
					// fuelstartpoint) with fuel not full: hide the slider and ease the meter
					// toward a fixed spot at five times its scale.
					if(limit == 0 && speed == 0)
					{
						if(Engine.transform.position.x > fuelendpoint.transform.position.x)
						{
							if(Engine.transform.position.x < fuelstartpoint.transform.position.x && fuelval < 110)
							{
								 GameObject.Find("Train_Modified").GetComponent<phatakScript>().slider.SetActive(false);
								// Lerping by a frame-time fraction closes part of the remaining
								// gap each frame, so the meter approaches its target without ever
								// reaching it exactly.
								GameObject.Find("FuelMeter").transform.position = Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.position.x,GameObject.Find("FuelMeter").transform.position.y,GameObject.Find("FuelMeter").transform.position.z), new Vector3(-0.0570423f,-0.04069233f,0.0f) , Time.deltaTime * 0.5f);
								GameObject.Find("FuelMeter").transform.localScale = Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.localScale.x,GameObject.Find("FuelMeter").transform.localScale.y,GameObject.Find("FuelMeter").transform.localScale.z), new Vector3(5.0f,5.0f,0.0f) , Time.deltaTime * 0.4f);
							}
						}
					}
					// Once full, clamp fuel to 110 and ease the meter back to its start position
					// and normal scale.
					if(fuelval >= 110)
					{
							GameObject.Find("FuelMeter").transform.position = Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.position.x,GameObject.Find("FuelMeter").transform.position.y,GameObject.Find("FuelMeter").transform.position.z), fuelmeteroriginalposition , Time.deltaTime * 0.5f);
									GameObject.Find("FuelMeter").transform.localScale = Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.localScale.x,GameObject.Find("FuelMeter").transform.localScale.y,GameObject.Find("FuelMeter").transform.localScale.z), new Vector3(1.0f,1.0f,0.0f) , Time.deltaTime * 0.4f);
								fuelval = 110;
					}
						// Refilling begins only after the enlarged meter's scale exceeds 4.95 on
						// both x and y, because the lerp toward 5 never arrives exactly.
						if(GameObject.Find("FuelMeter").transform.localScale.x > 4.95f)
						{
					if(GameObject.Find("FuelMeter").transform.localScale.y > 4.95f && fuelval < 110)
							{
						
								isrefilled = false;
								// The needle turns back 0.07 degrees per 0.44 of fuel added, ten
								// times the turn used while draining, which matches the 10:1 ratio
								// of the fuel steps.
								fuel.transform.Rotate(new Vector3(0,0,-0.07f));
								fuelval+=0.44f;
						
								// The step that passes 110 restores the slider and plays the fuel
								// sound; on the next frame the full-tank branch above clamps
								// fuelval to 110.
								if(fuelval > 110)
								{
									GameObject.Find("Train_Modified").GetComponent<phatakScript>().slider.SetActive(true);
									if(GameObject.Find("fuelsound").audio.isPlaying == false)
									{
										GameObject.Find("fuelsound").audio.Play();
										isrefilled = true;
									}
					
								}
							}
						}
						// Fuel burns whenever a nonzero limit is selected, even before speed has
						// caught up with it.
						if(fuelval > 0 && limit != 0)
						{
							fuel.transform.Rotate(new Vector3(0,0,0.007f));
							fuelval-=0.044f;
						}
		
				        // Forward track recycling: after the engine passes resetPoint, path3 takes
				        // path1's place, and path1 and the fuel station jump 280 units ahead.
				        if (resetPoint.transform.position.x < Engine.transform.position.x && speed >0) {
								{
										GameObject path1 = GameObject.Find ("path1");
										 
											GameObject path3 = GameObject.Find ("path3");
											path3.transform.position = path1.transform.position;
											path1.transform.position = new Vector3 (path1.transform.position.x + 280f, path1.transform.position.y, path1.transform.position.z);
											GameObject.FindGameObjectWithTag ("fuelstation").transform.position = new Vector3 (GameObject.FindGameObjectWithTag ("fuelstation").transform.position.x + 280f, GameObject.FindGameObjectWithTag ("fuelstation").transform.position.y, GameObject.FindGameObjectWithTag ("fuelstation").transform.position.z);
										}
				}
			
						// Same for resetPoint1: path3 takes path2's place and path2 moves 280
						// units ahead.
						if (resetPoint1.transform.position.x < Engine.transform.position.x && speed > 0) {
							{
										GameObject path2 = GameObject.Find ("path2");
										 
										{
												GameObject path3 = GameObject.Find ("path3");
												path3.transform.position = path2.transform.position;
												path2.transform.position = new Vector3 (path2.transform.position.x + 280f, path2.transform.position.y, path2.transform.position.z);
										}
								}
							}
						// Lets at most one of the two reverse shifts below run in a single frame.
						bool isreversed = false;
				//engine crosses reverse end point and comes at revers start point
						if (reverseend.transform.position.x > Engine.transform.position.x) {
							if (reverse.transform.position.x < Engine.transform.position.x && speed < 0 && limit < 0) {
							//Reverse Condtion
							print ("Reset2");
								GameObject path1 = GameObject.Find ("path1");
								GameObject path2 = GameObject.Find ("path2");
								
								path1.transform.position = new Vector3 (path1.transform.position.x - 280f, path1.transform.position.y, path1.transform.position.z);
								path2.transform.position = new Vector3 (path2.transform.position.x - 564f, path2.transform.position.y, path2.transform.position.z);
								isreversed = true;
							}
						}
			
						// Reversing with the engine between reverse1 and reverse1end on x moves
						// path3 back 440 units.
						if (!isreversed && reverse1end.transform.position.x > Engine.transform.position.x) {
							if (reverse1.transform.position.x < Engine.transform.position.x && speed < 0 && limit < 0) {
								// Condition Reverse
						
								GameObject path3 = GameObject.Find ("path3");
								
								path3.transform.position = new Vector3 (path3.transform.position.x - 440f, path3.transform.position.y, path3.transform.position.z);
							}
						}
			
				// Accelerates by 0.05 per frame toward limit, so going from 0 to limit 10 takes
				// 200 frames; above limit, speed drops only while isBrake is set.
				if (speed < limit)
				{
					speed += 0.05f;                                       

				} else if (speed > limit && !isBrake) {

				} else if (speed > limit && isBrake) {
					
					speed -= 0.1f;
				  
				}

				// Out of fuel: force a stop and park the slider at 0.5. No band below matches 0.5,
				// so limit stays 0 until the slider is moved.
				if (fuelval <= 0){
					limit = 0;
					speedControl.value = 0.5f;
				}

				// Moves this object along x by speed per second; a crash freezes it in place.
				if(iscrash == false)
				transform.position = new Vector3 (transform.position.x + Time.deltaTime * speed, transform.position.y, transform.position.z);
				// The readout is speed times 15, truncated; for example, speed 6.5 gives 97.5 and
				// shows 97.
				int speedint = (int)(speed * 15f);
					if(iscrash==false && GameObject.Find("Train_Modified").GetComponent<phatakScript>().isgameover == false && GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause == false)
						GameObject.Find("Train_Modified").GetComponent<phatakScript>().speed.GetComponent<TextMesh>().text = speedint.ToString ();
						if(iscrash == true)
						{
							GameObject.Find("Speed").GetComponent<TextMesh>().text = "0";
						}
						if(iscrash==false && limit == 10 && speed > 248)
						{
								GameObject.Find("Speed").GetComponent<TextMesh>().text = "250";
						}
				// Slider bands map to limit as follows: above 0.1 to below 0.2 gives -4, then -3,
				// -2 and -1 for each following tenth up to 0.5. Above 0.5 to below 0.55 gives 0,
				// and above 0.55 to below 0.6 gives 2. The next tenths give 6 and 10, and 0.8 to
				// 0.9 gives 15. Above 0.9 up to and including 1 gives 20. Values at 0.1 or below,
				// or exactly on a band edge, leave limit unchanged. Each band clears isBrake on
				// the engine and every wagon, so all of them must carry a TrainSpeedControl.
				if(speedControl.value > 0.1f && speedControl.value < 0.2f)
				{
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
							ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
					limit = -4;
				}
					
			else	if(speedControl.value > 0.2f && speedControl.value < 0.3f)
				{
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
					limit = -3;
				}
				else if(speedControl.value > 0.3f && speedControl.value < 0.4f)
				{
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
					limit = -2;
				}
				else if(speedControl.value > 0.4f && speedControl.value < 0.5f)
				{
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
					limit = -1;
				}
				
				
				else if (speedControl.value > 0.55f && speedControl.value < 0.6f)  {
							Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
						limit = 2;
					}
				
				else if (speedControl.value > 0.6f && speedControl.value < 0.7f)  {
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
					limit = 6;
				}
				else	if (speedControl.value > 0.7f && speedControl.value < 0.8f) {
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
						limit = 10;}
				else	if (speedControl.value > 0.8f && speedControl.value < 0.9f){
				Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
						limit = 15;
					}
				else	if (speedControl.value > 0.9f && speedControl.value <= 1f)  {
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
	
							limit = 20;}

				else if (speedControl.value > 0.5f && speedControl.value < 0.55f)
				{
					Engine.GetComponent<TrainSpeedControl> ().isBrake = false;
					foreach(GameObject ob in Wagons)
					{
						ob.GetComponent<TrainSpeedControl> ().isBrake = false;
					}
					limit = 0;
				}

			}
	}
}
