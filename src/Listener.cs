/*
 * Keeps this object on the object named Player, and leaves it in place once Player is destroyed.
 */
using UnityEngine;

public class Listener : MonoBehaviour {
	public  GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
	}
	

	void Update () {
		if (player != null) {
			transform.position = player.transform.position;
		}
	}
}
