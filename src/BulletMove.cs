/*
 * Moves the bullet along its local y axis at BulletSpeed units per second.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour {

	public float BulletSpeed = 2;

	void Update () {
		transform.Translate (0, BulletSpeed*Time.deltaTime, 0);
	}
}
