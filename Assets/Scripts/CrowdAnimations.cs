/*
 * Runs a short scripted scene each frame. Two train door objects slide sideways. The object
 * carrying this script walks along z until it passes a door marker, then stops its animation. The
 * crash camera backs away while it keeps looking at the train. The static
 * phatakScript.stationNumber, read in Start and MoveCrowd, decides which marker the walker heads
 * for and whether start positions are adjusted. Every object is looked up by scene name, so each
 * name used here must exist in the scene.
 */
using UnityEngine;

public class CrowdAnimations : MonoBehaviour {

	float positionX;
	GameObject objectToMoveTowards;
	public float speed = 0.5f;
	public float turnSpeed = 10f;
	GameObject crashCamera;
	float cameraStartZ;

	// Use this for initialization
	void Start () 
	{
		print ("path number is ?? "+ phatakScript.stationNumber);
		print ("terrain name" + phatakScript.TerrainName);
		objectToMoveTowards = GameObject.Find("Train_Modified");
		crashCamera = GameObject.Find("CrashCamera");
		cameraStartZ = crashCamera.transform.position.z;
		GameObject trainDoor1 = GameObject.Find("Box011");
		// Stations 1 and 3 move the "train to station" object to Box011's z and keep its x and y.
		if (phatakScript.stationNumber == 1)
		{
			GameObject.Find("train to station").transform.position = new Vector3(GameObject.Find("train to station").transform.position.x,GameObject.Find("train to station").transform.position.y,trainDoor1.transform.position.z);
		}
		if (phatakScript.stationNumber == 3)
		{
			// Only a walker under the "public to train" parent is moved onto the Manfor3Sample
			// marker, but every walker takes that marker's local rotation.
			if (transform.parent.name == "public to train")
			{
				transform.position = GameObject.Find("Manfor3Sample").transform.position;
			}
			transform.localRotation = GameObject.Find("Manfor3Sample").transform.localRotation;
			GameObject.Find("train to station").transform.position = new Vector3(GameObject.Find("train to station").transform.position.x,GameObject.Find("train to station").transform.position.y,trainDoor1.transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		MoveTrainDoor();
		MoveCrowd ();
		MoveCamera ();
	}

	void MoveCamera()
	{
		// Steps 0.0051 back in z each frame until the camera is 3 units behind the z stored in
		// Start, which takes about 3 / 0.0051 ≈ 589 frames, so the pace follows the frame rate.
		if (crashCamera.transform.position.z > cameraStartZ-3)
		{
			crashCamera.transform.LookAt(objectToMoveTowards.transform);
			crashCamera.transform.position = new Vector3(crashCamera.transform.position.x,crashCamera.transform.position.y,crashCamera.transform.position.z - 0.0051f);
		}
	}

	void MoveCrowd()
	{
		if (phatakScript.stationNumber == 1)
		{
			if (transform.position.z>GameObject.Find("trainDoor1").transform.position.z)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-0.02f);
			}
			else
			{
				animation.Stop();
			}
		}
		if (phatakScript.stationNumber == 2)
		{
			// A quaternion y of zero means no turn about the vertical axis. Unturned walkers go +z
			// toward stationDoor, and turned ones go -z toward trainDoor1.
			if (transform.localRotation.y == 0)
			{
				if (transform.position.z<GameObject.Find("stationDoor").transform.position.z)
				{
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z+0.02f);
				}
				else
				{
					animation.Stop();
				}
			}
			else
			{
				if (transform.position.z>GameObject.Find("trainDoor1").transform.position.z)
				{
					transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z-0.02f);
				}
				else
				{
					animation.Stop();
				}
			}
		}
		if (phatakScript.stationNumber == 3)
		{
			if (transform.position.z<GameObject.Find("stationDoor").transform.position.z)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z+0.02f);
			}
			else
			{
				animation.Stop();
			}
		}
	}

	void MoveTrainDoor ()
	{
		GameObject trainDoor1 = GameObject.Find("Box016");
		GameObject trainDoor2 = GameObject.Find("Box009");
		
		// Once either door's local x is past its limit (4 for Box016, -1 for Box009), both doors
		// stay put; otherwise each moves 0.001 left in world x this frame.
		if (trainDoor1.transform.localPosition.x > 4 || trainDoor2.transform.localPosition.x > -1)
		{
			return;
		}
		
		trainDoor1.transform.position = new Vector3(trainDoor1.transform.position.x-0.001f,trainDoor1.transform.position.y,trainDoor1.transform.position.z);
		trainDoor2.transform.position = new Vector3(trainDoor2.transform.position.x-0.001f,trainDoor2.transform.position.y,trainDoor2.transform.position.z);
	}
}
