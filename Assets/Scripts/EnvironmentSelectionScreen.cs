/*
 * Runs a selection screen with three vertically sliding lists: environments (desert, city,
 * jungle), two engines and five wagons. Taps on arrow sprites set direction flags. Update then
 * moves the shown item and its neighbour by speed per frame; when the slide ends, it snaps both to
 * fixed heights, flips the selection flags and shows or hides arrows at the list ends. Each frame
 * the selections are written to PlayerPrefs as Engine, Environment and Wagon, which the free
 * button reads to pick the scene. The free and back buttons play a sound on press and change scene
 * on release.
 */
using UnityEngine;

public class EnvironmentSelectionScreen : MonoBehaviour {


	/// <summary>
	/// Assigned in the Inspector; Start subscribes to their DialogButton touch events.
	/// </summary>
	public GameObject free;
	public GameObject back;
	/// <summary>
	/// In each list exactly one is-flag marks the shown item, and the up and down flags mark a
	/// slide that is under way.
	/// </summary>
	bool isUp1, isUp2, isUp3,isDown1,isDown2,isDown3,isWagon1,isWagon2,isWagon3,isWagon4,isWagon5,isEngine1,isEngine2,isEnvironment1,isEnvironment2,isEnvironment3;
	GameObject wagon1,wagon2,wagon3,wagon4,wagon5,engine1,engine2,env1,env2,env3,up1,up2,up3,down1,down2,down3;
	float speed;

	public static AndroidJavaObject admobObject;


	Camera camera;


	void Start () {

		free.GetComponent<DialogButton>().TouchDown_Click_Event += freeClickListener;
		free.GetComponent<DialogButton>().TouchUp_Click_Event += freeUpClickListener;


		back.GetComponent<DialogButton>().TouchDown_Click_Event += backClickListener;
		back.GetComponent<DialogButton>().TouchUp_Click_Event += backUpClickListener;

		// Used to turn touch positions into world points for the tap raycast.
		camera = GameObject.Find("Main Camera").camera;

		// The lists are found by name, the up and down buttons by the tags that the click code
		// reads.
		env1 = GameObject.Find("desert");
		env2 = GameObject.Find("city");
		env3 = GameObject.Find("jungle");
		wagon1 = GameObject.Find("wagon1");
		wagon2 = GameObject.Find("wagon2");
		wagon3 = GameObject.Find("wagon3");
		wagon4 = GameObject.Find("wagon4");
		wagon5 = GameObject.Find("wagon5");
		engine1 = GameObject.Find("engine1");
		engine2 = GameObject.Find("engine2");
		up1 = GameObject.FindGameObjectWithTag("up");
		down1 = GameObject.FindGameObjectWithTag("down");
		up2 = GameObject.FindGameObjectWithTag("up1");
		down2 = GameObject.FindGameObjectWithTag("down1");
		up3 = GameObject.FindGameObjectWithTag("up2");
		down3 = GameObject.FindGameObjectWithTag("down2");
		isEngine1 = true;
		isEngine2 = false;
		isWagon1 = true;isWagon2 = false;isWagon3 = false;isWagon4 = false;isWagon5 = false;
		isUp1 = false;isUp2=false;isUp3=false;
		isEnvironment1=true;isEnvironment2=false;isEnvironment3=false;
		// Speed is in world units per frame, so an environment slide from -0.84 up to 7 takes
		// about 7.84 / 0.3 ≈ 27 frames.
		speed = 0.3f;

		CallAds();
	}

	void CallAds()
	{
		// Requests a top-left banner and an interstitial, both under the "LevelSelection" key,
		// once when the screen starts.
		GssAdSdk.MelrovikAds.getBanner("LevelSelection",GssAdSdk.MelrovikAds.BannerTopLeftPosition, true);
		AlternateAdCall.CallInterstitialAd("LevelSelection");

	}

	public static void StopAdMob()
	{
	}


	/// <summary>
	/// Press handlers only play the button sound; the scene change waits for the matching release
	/// handler.
	/// </summary>
	void freeClickListener(GameObject sender)
	{
		GameObject.Find("buttonsound").audio.Play();
	}
	
	void backClickListener(GameObject sender)
	{
		GameObject.Find("buttonsound").audio.Play();
	}
	
	void backUpClickListener(GameObject sender)
	{
		GameObject.Find("Loading").GetComponent<SpriteRenderer>().enabled = true;
		Application.LoadLevel("MainMenu");
	}
	
	void freeUpClickListener(GameObject sender)
	{
		GameObject.Find("Loading").GetComponent<SpriteRenderer>().enabled = true;

		// Stores GameMode 1, then uses the Environment value that Update writes every frame to
		// pick the scene: 1 loads "temp", 2 loads Track3FreeMode and 3 loads Track2FreeMode.
		PlayerPrefs.SetInt("GameMode",1);
		int environment = PlayerPrefs.GetInt("Environment");
		if(environment == 1)
		{
			Application.LoadLevel("temp");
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

	void Update () {

		// Selections are saved from the flags before any slide runs, and the flags change only
		// when a slide ends. While a list is moving, the stored value still names the item shown
		// when the slide began.
		if (isEngine1) {
			PlayerPrefs.SetInt("Engine",1);
		}
		else if (isEngine2) {
			PlayerPrefs.SetInt("Engine",2);
		}

		if (isEnvironment1) {
			PlayerPrefs.SetInt("Environment",1);
		}
		else if (isEnvironment2) {
			PlayerPrefs.SetInt("Environment",2);
		}
		else if (isEnvironment3) {
			PlayerPrefs.SetInt("Environment",3);
		}

		if (isWagon1) {
			PlayerPrefs.SetInt("Wagon",1);
		}
		else if (isWagon2) {
			PlayerPrefs.SetInt("Wagon",2);
		}
		else if (isWagon3) {
			PlayerPrefs.SetInt("Wagon",3);
		}
		else if (isWagon4) {
			PlayerPrefs.SetInt("Wagon",4);
		}
		else if (isWagon5) {
			PlayerPrefs.SetInt("Wagon",5);
		}

		// Environment up from desert: env1 and env2 rise together until env1 passes y 7. Then env1
		// is parked at 7, env2 is set to the shown height -0.84, and isUp1 is cleared, so each tap
		// moves one step.
		if (isUp1 && isEnvironment1) {
			
			if (env1.transform.position.y < 7){
				env1.transform.Translate(new Vector3(0,speed,0));
				env2.transform.Translate(new Vector3(0,speed,0));
			}
			else if(env1.transform.position.y > 7){
				
				isUp1 = false;
				isEnvironment1 = false;
				isEnvironment2 = true;
				
				env1.transform.position = new Vector3(env1.transform.position.x,7,env1.transform.position.z);
				env2.transform.position = new Vector3(env2.transform.position.x,-0.84f,env2.transform.position.z);
			}
		}
		else if (isUp1 && isEnvironment2) {
			
			if (env2.transform.position.y < 7){
				env2.transform.Translate(new Vector3(0,speed,0));
				env3.transform.Translate(new Vector3(0,speed,0));
			}
			else if(env2.transform.position.y > 7){
				
				up1.GetComponent<SpriteRenderer>().enabled = false;
				up1.GetComponent<BoxCollider2D>().enabled = false;
				
				isUp1 = false;
				isEnvironment2 = false;
				isEnvironment3 = true;
				
				env2.transform.position = new Vector3(env2.transform.position.x,7,env2.transform.position.z);
				env3.transform.position = new Vector3(env3.transform.position.x,-0.84f,env3.transform.position.z);
			}
		}
		else
		{
			isUp1 = false;
		}

		// Environment down mirrors up: both items fall by speed until the upper one drops below
		// -0.84, then it is set to -0.84 and the lower one is parked at -8.7.
		if (isDown1 && isEnvironment2) {
			
			if (env1.transform.position.y > -0.84f){
				env1.transform.Translate(new Vector3(0,-speed,0));
				env2.transform.Translate(new Vector3(0,-speed,0));
			}
			else if(env1.transform.position.y < -0.84f){
				
				isDown1 = false;
				isEnvironment1 = true;
				isEnvironment2 = false;
				
				env1.transform.position = new Vector3(env1.transform.position.x,-0.84f,env1.transform.position.z);
				env2.transform.position = new Vector3(env2.transform.position.x,-8.7f,env2.transform.position.z);
			}
		}
		else if (isDown1 && isEnvironment3) {
			
			if (env2.transform.position.y > -0.84f){
				env2.transform.Translate(new Vector3(0,-speed,0));
				env3.transform.Translate(new Vector3(0,-speed,0));
			}
			else if(env2.transform.position.y < -0.84f){
				
				// Leaving jungle brings back the up arrow that was hidden on the way in.
				up1.GetComponent<SpriteRenderer>().enabled = true;
				up1.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown1 = false;
				isEnvironment2 = true;
				isEnvironment3 = false;
				
				env2.transform.position = new Vector3(env2.transform.position.x,-0.84f,env2.transform.position.z);
				env3.transform.position = new Vector3(env3.transform.position.x,-8.7f,env3.transform.position.z);
			}
		}
		else
		{
			isDown1 = false;
		}
		// Engine list: after each slide the arrow just used is hidden and the opposite one shown,
		// so with two engines only one engine arrow is usable at a time.
		if (isUp2 && isEngine1) {
			
			if (engine1.transform.position.y < 7){
				engine1.transform.Translate(new Vector3(0,speed,0));
				engine2.transform.Translate(new Vector3(0,speed,0));
			}
			else if(engine1.transform.position.y > 7){
				
				down2.GetComponent<SpriteRenderer>().enabled = true;
				down2.GetComponent<BoxCollider2D>().enabled = true;
				
				up2.GetComponent<SpriteRenderer>().enabled = false;
				up2.GetComponent<BoxCollider2D>().enabled = false;
				
				isUp2 = false;
				isEngine1 = false;
				isEngine2 = true;
				
				engine1.transform.position = new Vector3(engine1.transform.position.x,7,engine1.transform.position.z);
				engine2.transform.position = new Vector3(engine2.transform.position.x,-1.509139f,engine2.transform.position.z);
			}
		}
		else
		{
			isUp2 = false;
		}
		
		if (isDown2 && isEngine2) {
			
			// Engine down: both fall until engine1 drops below -1.509139, then engine1 is set back
			// to that height and engine2 is parked at -10. These heights and 7 are repeated in
			// every branch, so moving the sprites in the scene means editing each branch.
			if (engine1.transform.position.y > -1.509139f){
				engine1.transform.Translate(new Vector3(0,-speed,0));
				engine2.transform.Translate(new Vector3(0,-speed,0));
			}
			else if(engine1.transform.position.y < -1.509139f){
				
				down2.GetComponent<SpriteRenderer>().enabled = false;
				down2.GetComponent<BoxCollider2D>().enabled = false;
				
				up2.GetComponent<SpriteRenderer>().enabled = true;
				up2.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown2 = false;
				isEngine1 = true;
				isEngine2 = false;
				
				engine1.transform.position = new Vector3(engine1.transform.position.x,-1.509139f,engine1.transform.position.z);
				engine2.transform.position = new Vector3(engine2.transform.position.x,-10,engine2.transform.position.z);
				
				
			}
		}
		else
		{
			isDown2 = false;
		}

		// Wagon up has one branch for each wagon that can move up. Each branch shows down3 on
		// arrival, wagon rest height is -1.006681, and only the step to wagon5 hides up3.
		if (isUp3 && isWagon1) {
			
			if (wagon1.transform.position.y < 7){
				wagon1.transform.Translate(new Vector3(0,speed,0));
				wagon2.transform.Translate(new Vector3(0,speed,0));
			}
			else if(wagon1.transform.position.y > 7){
				
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				
				isUp3 = false;
				isWagon1 = false;
				isWagon2 = true;
				
				wagon1.transform.position = new Vector3(wagon1.transform.position.x,7,wagon1.transform.position.z);
				wagon2.transform.position = new Vector3(wagon2.transform.position.x,-1.006681f,wagon2.transform.position.z);
			}
		}
		else if (isUp3 && isWagon2) {
			
			if (wagon2.transform.position.y < 7){
				wagon2.transform.Translate(new Vector3(0,speed,0));
				wagon3.transform.Translate(new Vector3(0,speed,0));
			}
			else if(wagon2.transform.position.y > 7){
				
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				
				isUp3 = false;
				isWagon2 = false;
				isWagon3 = true;
				
				wagon2.transform.position = new Vector3(wagon2.transform.position.x,7,wagon2.transform.position.z);
				wagon3.transform.position = new Vector3(wagon3.transform.position.x,-1.006681f,wagon3.transform.position.z);
			}
		}
		else if (isUp3 && isWagon3) {
			
			if (wagon3.transform.position.y < 7){
				wagon3.transform.Translate(new Vector3(0,speed,0));
				wagon4.transform.Translate(new Vector3(0,speed,0));
			}
			else if(wagon3.transform.position.y > 7){
				
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				
				isUp3 = false;
				isWagon3 = false;
				isWagon4 = true;
				
				wagon3.transform.position = new Vector3(wagon3.transform.position.x,7,wagon3.transform.position.z);
				wagon4.transform.position = new Vector3(wagon4.transform.position.x,-1.006681f,wagon4.transform.position.z);
			}
		}
		else if (isUp3 && isWagon4) {
			
			if (wagon4.transform.position.y < 7){
				wagon4.transform.Translate(new Vector3(0,speed,0));
				wagon5.transform.Translate(new Vector3(0,speed,0));
			}
			else if(wagon4.transform.position.y > 7){
				
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				
				up3.GetComponent<SpriteRenderer>().enabled = false;
				up3.GetComponent<BoxCollider2D>().enabled = false;
				
				isUp3 = false;
				isWagon4 = false;
				isWagon5 = true;
				
				wagon4.transform.position = new Vector3(wagon4.transform.position.x,7,wagon4.transform.position.z);
				wagon5.transform.position = new Vector3(wagon5.transform.position.x,-1.006681f,wagon5.transform.position.z);
			}
		}
		else
		{
			isUp3 = false;
		}

		
		// Wagon down mirrors up and parks the outgoing wagon at -9. Each step shows up3, and only
		// the return to wagon1 hides down3.
		if (isDown3 && isWagon2) {
			
			if (wagon1.transform.position.y > -1.006681f){
				wagon1.transform.Translate(new Vector3(0,-speed,0));
				wagon2.transform.Translate(new Vector3(0,-speed,0));
			}
			else if(wagon1.transform.position.y < -1.006681f){
				
				down3.GetComponent<SpriteRenderer>().enabled = false;
				down3.GetComponent<BoxCollider2D>().enabled = false;
				
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown3 = false;
				isWagon1 = true;
				isWagon2 = false;
				
				wagon1.transform.position = new Vector3(wagon1.transform.position.x,-1.006681f,wagon1.transform.position.z);
				wagon2.transform.position = new Vector3(wagon2.transform.position.x,-9,wagon2.transform.position.z);
			}
		}
		else if (isDown3 && isWagon3) {
			
			if (wagon2.transform.position.y > -1.006681f){
				wagon2.transform.Translate(new Vector3(0,-speed,0));
				wagon3.transform.Translate(new Vector3(0,-speed,0));
			}
			else if(wagon2.transform.position.y < -1.006681f){
				
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown3 = false;
				isWagon2 = true;
				isWagon3 = false;
				
				wagon2.transform.position = new Vector3(wagon2.transform.position.x,-1.006681f,wagon2.transform.position.z);
				wagon3.transform.position = new Vector3(wagon3.transform.position.x,-9,wagon3.transform.position.z);
			}
		}
		else if (isDown3 && isWagon4) {
			
			if (wagon3.transform.position.y > -1.006681f){
				wagon3.transform.Translate(new Vector3(0,-speed,0));
				wagon4.transform.Translate(new Vector3(0,-speed,0));
			}
			else if(wagon3.transform.position.y < -1.006681f){
				
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown3 = false;
				isWagon3 = true;
				isWagon4 = false;
				
				wagon3.transform.position = new Vector3(wagon3.transform.position.x,-1.006681f,wagon3.transform.position.z);
				wagon4.transform.position = new Vector3(wagon4.transform.position.x,-9,wagon4.transform.position.z);
			}
		}
		else if (isDown3 && isWagon5) {
			
			if (wagon4.transform.position.y > -1.006681f){
				wagon4.transform.Translate(new Vector3(0,-speed,0));
				wagon5.transform.Translate(new Vector3(0,-speed,0));
			}
			else if(wagon4.transform.position.y < -1.006681f){
				
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown3 = false;
				isWagon4 = true;
				isWagon5 = false;
				
				wagon4.transform.position = new Vector3(wagon4.transform.position.x,-1.006681f,wagon4.transform.position.z);
				wagon5.transform.position = new Vector3(wagon5.transform.position.x,-9,wagon5.transform.position.z);
			}
		}
		else
		{
			isDown3 = false;
		}

		// On Android, Escape is the system back key and returns to MainMenu.
		if(Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel("MainMenu");
		}

		if(Input.GetMouseButtonDown(0))
		{
			// With Vector2.zero as direction, the ray only tests the point under the touch.
			RaycastHit2D hit = Physics2D.Raycast (camera.ScreenToWorldPoint (Input.mousePosition), Vector2.zero); 
			if(hit)
			{
				// Tags pair with the lists: "up" and "down" move environments, "up1" and "down1"
				// engines, "up2" and "down2" wagons. An arrow is taken only while its list is not
				// sliding the other way, since both would move the shown item.
				if(hit.collider.tag == "up" && !isDown1)
				{
					isUp1 = true;
				}
				else if(hit.collider.tag == "down" && !isUp1)
				{
					isDown1 = true;
				}
				else if(hit.collider.tag == "up1")
				{
					// Engine arrows need no guard, because isUp2 acts only on engine1 and isDown2
					// only on engine2, so the two flags never move the list in the same frame.
					isUp2 = true;
				}
				else if(hit.collider.tag == "down1")
				{
					isDown2 = true;
				}
				else if(hit.collider.tag == "up2" && !isDown3)
				{
					isUp3 = true;
				}
				else if(hit.collider.tag == "down2" && !isUp3)
				{
					isDown3 = true;
				}

			}
		}
	}
}
