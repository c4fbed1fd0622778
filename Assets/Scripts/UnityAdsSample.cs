/*
 * Keeps its object alive across scene loads and sets up Unity Ads at start with test mode off.
 * When asked to show an ad, it waits frame by frame until one is ready, then shows it.
 */
using UnityEngine;
using System.Collections;

public class UnityAdsSample : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		GameObject.DontDestroyOnLoad(this.gameObject);
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_GAME_ID", false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowUnityVideo() {
		StartCoroutine(ShowAdWhenReady());
	}
	
	private IEnumerator ShowAdWhenReady() {
		while(!UnityEngine.Advertisements.Advertisement.isReady(null))
		{
			yield return null;
		}
		UnityEngine.Advertisements.Advertisement.Show();
	}
}
