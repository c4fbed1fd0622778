/*
 * Turns a particle system on and off for random spans: Timer plays it, waits, stops it, waits
 * again, and Holder, called every 1.5 seconds, restarts Timer only after a cycle ends.
 */
using UnityEngine;
using System.Collections;

public class REmitter : MonoBehaviour {

	public int minSec = 1;
	public int maxSec = 12;

	private ParticleSystem pS;
	private bool isReady;

	void Start () {
		pS = GetComponent<ParticleSystem>();


		StartCoroutine(Timer());
		InvokeRepeating("Holder", 0, 1.5f);
	}

	IEnumerator Timer () {
		isReady = false;
		pS.Play(true);
		// Integer Random.Range excludes maxSec, so the defaults give waits of 1 to 11 seconds.
		yield return new WaitForSeconds(Random.Range(minSec,maxSec));
		pS.Stop(true);
		yield return new WaitForSeconds(Random.Range(minSec,maxSec));
		isReady = true;
	}

	void Holder () {
		if(isReady == true){
		StartCoroutine(Timer());
		}
	}

}
