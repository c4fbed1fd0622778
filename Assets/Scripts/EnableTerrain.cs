/*
 * Keeps active only the object whose name equals phatakScript.TerrainName, and ten seconds later
 * loads a scene chosen from that name (city, forest or desert).
 */
using UnityEngine;

public class EnableTerrain : MonoBehaviour {

	string SceneName;
	// Use this for initialization
	void Start () {
		print ("this" + gameObject.name);
		if (gameObject.name != phatakScript.TerrainName)
		{
			gameObject.SetActive(false);
		}
		Invoke("NavigateBack",10f);
	}

	void NavigateBack ()
	{
		if (phatakScript.TerrainName == "city")
		{
			SceneName = "Track3FreeMode";
		}
		if (phatakScript.TerrainName == "forest")
		{
			SceneName = "Track2FreeMode";	
		}
		if (phatakScript.TerrainName == "desert")
		{
			SceneName = "temp";	
		}

		Application.LoadLevel(SceneName);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
