/*
 * Lets the player page through five scene objects found by name and pick one. A click on a next or
 * back button sets a flag that Update acts on over many frames: the shown wagon and its neighbour
 * slide together until the shown one crosses x = 10 or x = 0. Then both are snapped into place and
 * the shown-wagon flag moves on. The select button saves the shown wagon's number and loads the
 * next scene.
 */
using UnityEngine;

public class WagonSelection : MonoBehaviour {

	/// <summary>
	/// Set by a click and cleared when the slide finishes or there is no wagon to go to; while it
	/// is set, Update keeps sliding.
	/// </summary>
	bool isNextBtnPressed;
	bool isBackBtnPressed;

	/// <summary>
	/// Exactly one of these marks the wagon on show: Start sets the first, and every finished slide
	/// clears one and sets its neighbour.
	/// </summary>
	bool isWagon1;
	bool isWagon2;
	bool isWagon3;
	bool isWagon4;
	bool isWagon5;


	/// <summary>
	/// Looked up once in Start by the names W1 to W5.
	/// </summary>
	GameObject wagon1;
	GameObject wagon2;
	GameObject wagon3;
	GameObject wagon4;
	GameObject wagon5;

	/// <summary>
	/// Units moved per frame, not per second, so a 10-unit slide takes about 50 frames.
	/// </summary>
	float speed;

	void Start () {
	
		isNextBtnPressed = false;
		isBackBtnPressed = false;
		
		isWagon1 = true;
		isWagon2 = false;
		isWagon3 = false;
		isWagon4 = false;
		isWagon5 = false;

		wagon1 = GameObject.Find("W1");
		wagon2 = GameObject.Find("W2");
		wagon3 = GameObject.Find("W3");
		wagon4 = GameObject.Find("W4");
		wagon5 = GameObject.Find("W5");

		speed = 0.2f;

	}

	void Update () {
		// On Android the back key is reported as Escape, so pressing it leaves for the
		// EnvironmentSelection scene.
		if (Input.GetKeyDown (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			Application.LoadLevel("EnvironmentSelection");
		}

		// The shown wagon slides from 0 toward 10, and the next one moves by the same step. Once
		// it passes 10, both are snapped to 10 and 0, so overshoot does not build up.
		if(isNextBtnPressed == true && isWagon1 == true){
			if(wagon1.transform.position.x < 10){
				wagon1.transform.Translate(new Vector3(speed,0,0));
				wagon2.transform.Translate(new Vector3(speed,0,0));
			}else if(wagon1.transform.position.x > 10){
				isNextBtnPressed = false;
				isWagon1 = false;
				isWagon2 = true;
				wagon1.transform.position = new Vector3(10,wagon1.transform.position.y, wagon1.transform.position.z);
				wagon2.transform.position = new Vector3(0,wagon2.transform.position.y, wagon2.transform.position.z);
			}
		}else if(isNextBtnPressed == true && isWagon2 == true){
			if(wagon2.transform.position.x < 10){
				wagon2.transform.Translate(new Vector3(speed,0,0));
				wagon3.transform.Translate(new Vector3(speed,0,0));
			}else if(wagon2.transform.position.x > 10){
				isNextBtnPressed = false;
				isWagon2 = false;
				isWagon3 = true;
				wagon2.transform.position = new Vector3(10,wagon2.transform.position.y, wagon2.transform.position.z);
				wagon3.transform.position = new Vector3(0,wagon3.transform.position.y, wagon3.transform.position.z);
			}
		}else if(isNextBtnPressed == true && isWagon3 == true){
			if(wagon3.transform.position.x < 10){
				wagon3.transform.Translate(new Vector3(speed,0,0));
				wagon4.transform.Translate(new Vector3(speed,0,0));
			}else if(wagon3.transform.position.x > 10){
				isNextBtnPressed = false;
				isWagon3 = false;
				isWagon4 = true;
				wagon3.transform.position = new Vector3(10,wagon3.transform.position.y, wagon3.transform.position.z);
				wagon4.transform.position = new Vector3(0,wagon4.transform.position.y, wagon4.transform.position.z);
			}
		}else if(isNextBtnPressed == true && isWagon4 == true){
			if(wagon4.transform.position.x < 10){
				wagon4.transform.Translate(new Vector3(speed,0,0));
				wagon5.transform.Translate(new Vector3(speed,0,0));
			}else if(wagon4.transform.position.x > 10){
				isNextBtnPressed = false;
				isWagon4 = false;
				isWagon5 = true;
				wagon4.transform.position = new Vector3(10,wagon4.transform.position.y, wagon4.transform.position.z);
				wagon5.transform.position = new Vector3(0,wagon5.transform.position.y, wagon5.transform.position.z);
			}
		}else{
			// Reached when the fifth wagon is shown, since none follows it, so a next press is
			// dropped.
			isNextBtnPressed = false;
		}
		

		// Back mirrors next: the wagon before the shown one slides from 10 to 0 and carries the
		// shown one with it. Once it passes 0, they are snapped to 0 and -10.
		if(isBackBtnPressed == true && isWagon2 == true){
			if(wagon1.transform.position.x > 0){
				wagon1.transform.Translate(new Vector3(-speed,0,0));
				wagon2.transform.Translate(new Vector3(-speed,0,0));
			}else if(wagon1.transform.position.x < 0){
				isBackBtnPressed = false;
				isWagon1 = true;
				isWagon2 = false;
				wagon1.transform.position = new Vector3(0,wagon1.transform.position.y, wagon1.transform.position.z);
				wagon2.transform.position = new Vector3(-10,wagon2.transform.position.y, wagon2.transform.position.z);
			}
		}else if(isBackBtnPressed == true && isWagon3 == true){
			if(wagon2.transform.position.x > 0){
				wagon2.transform.Translate(new Vector3(-speed,0,0));
				wagon3.transform.Translate(new Vector3(-speed,0,0));
			}else if(wagon2.transform.position.x < 0){
				isBackBtnPressed = false;
				isWagon2 = true;
				isWagon3 = false;
				wagon2.transform.position = new Vector3(0,wagon2.transform.position.y, wagon2.transform.position.z);
				wagon3.transform.position = new Vector3(-10,wagon3.transform.position.y, wagon3.transform.position.z);
			}
		}else if(isBackBtnPressed == true && isWagon4 == true){
			if(wagon3.transform.position.x > 0){
				wagon3.transform.Translate(new Vector3(-speed,0,0));
				wagon4.transform.Translate(new Vector3(-speed,0,0));
			}else if(wagon3.transform.position.x < 0){
				isBackBtnPressed = false;
				isWagon3 = true;
				isWagon4 = false;
				wagon3.transform.position = new Vector3(0,wagon3.transform.position.y, wagon3.transform.position.z);
				wagon4.transform.position = new Vector3(-10,wagon4.transform.position.y, wagon4.transform.position.z);
			}
		}else if(isBackBtnPressed == true && isWagon5 == true){
			if(wagon4.transform.position.x > 0){
				wagon4.transform.Translate(new Vector3(-speed,0,0));
				wagon5.transform.Translate(new Vector3(-speed,0,0));
			}else if(wagon4.transform.position.x < 0){
				isBackBtnPressed = false;
				isWagon4 = true;
				isWagon5 = false;
				wagon4.transform.position = new Vector3(0,wagon4.transform.position.y, wagon4.transform.position.z);
				wagon5.transform.position = new Vector3(-10,wagon5.transform.position.y, wagon5.transform.position.z);
			}
		}else{
			// Dropped when the first wagon is shown, since none comes before it.
			isBackBtnPressed = false;
		}



		if(Input.GetMouseButtonDown(0)){
			
			// A zero-length 2D ray returns the collider under the clicked world point, if there is
			// one.
			RaycastHit2D hit = Physics2D.Raycast(camera.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit){
				// A press is taken only while the other way is not sliding, since both would move
				// the shown wagon.
				if(hit.collider.tag == "nextBtn" && !isBackBtnPressed){
					isNextBtnPressed = true;
				}else if(hit.collider.tag == "backBtn" && !isNextBtnPressed){
					isBackBtnPressed = true;
				}
				else if(hit.collider.tag == "SelectBtn"){
					// The chain maps the set flag to a number from 1 to 5, which is saved under
					// "Wagon" before the scene changes.
					if(isWagon1 == true){                                 
						PlayerPrefs.SetInt("Wagon",1);
					}else if (isWagon2 == true){
						PlayerPrefs.SetInt("Wagon",2);
					}else if (isWagon3 == true){
						PlayerPrefs.SetInt("Wagon",3);
					}else if (isWagon4 == true){
						PlayerPrefs.SetInt("Wagon",4);
					}else if (isWagon5 == true){
						PlayerPrefs.SetInt("Wagon",5);
					}
					Application.LoadLevel("EngineSelection");
				}
			}
		}

	}

}
