/*
 * Runs a two-engine carousel and then the game mode choice. A tap becomes a 2D raycast hit. The
 * next and back buttons set flags that Update uses to slide W1 and W2 together along x, until both
 * snap to fixed spots. Selecting an engine stores it in PlayerPrefs and swaps the arrows for the
 * free and challenge buttons, which store the mode and load a track chosen by the stored
 * Environment.
 */
using UnityEngine;

public class EngineSelection : MonoBehaviour {

	bool isNextBtnPressed,isBackBtnPressed,isEngine1,isEngine2;
	GameObject engine1,engine2,free,challenge;
	float speed;
	// Use this for initialization
	void Start () {
		isNextBtnPressed = false;
		isBackBtnPressed = false;
		isEngine1 = true;
		isEngine2 = false;
		engine1 = GameObject.Find("W1");
		engine2 = GameObject.Find("W2");

		// These are found while still active, because FindGameObjectWithTag returns only active
		// objects; the cached references are what the select tap turns back on.
		free = GameObject.FindGameObjectWithTag("freeMode");
		challenge = GameObject.FindGameObjectWithTag("challengeMode");
		free.SetActive(false);
		challenge.SetActive(false);
		speed = 0.2f;
	}
	
	// Update is called once per frame
	void Update () {

		// On Android, Escape is the system back key and returns to EnvironmentSelection.
		if(Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel("EnvironmentSelection");
		}

		// Next acts only while engine 1 is shown. At 0.2 per frame, W1 goes from 0 to 10 in about
		// 50 frames, then W1 is parked at 10 and W2 at 0. A press in any other state is cleared at
		// once.
		if (isNextBtnPressed && isEngine1) {

			if(engine1.transform.position.x < 10){
				engine1.transform.Translate(new Vector3(speed,0,0));
				engine2.transform.Translate(new Vector3(speed,0,0));
			}
			else if(engine1.transform.position.x > 10){

				isNextBtnPressed = false;
				isEngine1 = false;
				isEngine2 = true;

				engine1.transform.position = new Vector3(10,engine1.transform.position.y,engine1.transform.position.z);
				engine2.transform.position = new Vector3(0,engine2.transform.position.y,engine2.transform.position.z);


			}

		}
		else
		{
			isNextBtnPressed = false;
		}

		if (isBackBtnPressed && isEngine2) {
			
			if(engine1.transform.position.x > 0){
				engine1.transform.Translate(new Vector3(-speed,0,0));
				engine2.transform.Translate(new Vector3(-speed,0,0));
			}
			else if(engine1.transform.position.x < 0){
				
				isBackBtnPressed = false;
				isEngine1 = true;
				isEngine2 = false;
				
				engine1.transform.position = new Vector3(0,engine1.transform.position.y,engine1.transform.position.z);
				engine2.transform.position = new Vector3(-10,engine2.transform.position.y,engine2.transform.position.z);
				
				
			}
			
		}
		else
		{
			isBackBtnPressed = false;
		}

		if(Input.GetMouseButtonDown(0))
		{
			// A zero direction makes the ray a point test for the 2D collider under the touch;
			// camera here is the Camera on this script's own object.
			RaycastHit2D hit = Physics2D.Raycast (camera.ScreenToWorldPoint (Input.mousePosition), Vector2.zero); 
			if(hit)
			{
				if(hit.collider.tag == "nextBtn")
				{
					isNextBtnPressed = true;
				}
				else if(hit.collider.tag == "backBtn")
				{
					isBackBtnPressed = true;
				}
				else if(hit.collider.tag == "SelectEngineBtn")
				{

					if(isEngine1)
					{
						// Saves the shown engine as 1 or 2. The arrows and select button are still
						// active at this point, so they can be found by tag and hidden.
						PlayerPrefs.SetInt("Engine",1);
					}
					else if(isEngine2)
					{
						PlayerPrefs.SetInt("Engine",2);
					}
					free.SetActive(true);
					challenge.SetActive(true);
					GameObject.FindGameObjectWithTag("nextBtn").SetActive(false);
					GameObject.FindGameObjectWithTag("backBtn").SetActive(false);
					GameObject.FindGameObjectWithTag("SelectEngineBtn").SetActive(false);


				}
				else if(hit.collider.tag == "freeMode")
				{
					PlayerPrefs.SetInt("GameMode",1);
					int environment = PlayerPrefs.GetInt("Environment");
					// Environment values 1, 2 and 3 map to tracks 1, 3 and 2; any other value
					// loads nothing.
					if(environment == 1)
					{
						Application.LoadLevel("Track1FreeMode");
					}
					else if(environment == 2)
					{
						Application.LoadLevel("Track3FreeMode");
					}
					else if(environment == 3)
					{
						Application.LoadLevel("Track2FreeMode");	
					}


				}
				else if(hit.collider.tag == "challengeMode")
				{
					PlayerPrefs.SetInt("GameMode",2);

					int environment = PlayerPrefs.GetInt("Environment");
					if(environment == 1)
					{
						Application.LoadLevel("Track1TimeChallenge");
					}
					else if(environment == 2)
					{
						Application.LoadLevel("Track3TimeChallenge");
					}
					else if(environment == 3)
					{
						Application.LoadLevel("Track2TimeChallenge");	
					}


				}
			}
		}
	}
}
