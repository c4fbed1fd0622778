/*
 * Copies the target's position each frame, with its y multiplied by height.
 */
using UnityEngine;

public class SmoothFollowTarget : MonoBehaviour {

	public Transform target;
	public float height = 1;

	void Update () {

		Vector3 pos = new Vector3 (target.position.x, (target.position.y * height), target.position.z);
		transform.position = pos;

	}
}
