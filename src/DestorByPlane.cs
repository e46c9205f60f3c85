/*
 * When this trigger touches anything except boundaries, bullets, missiles or missile ranges, it
 * disables the spawner found by name in Start, plays Exp_Wave_05 here and destroys itself.
 */
using UnityEngine;

public class DestorByPlane : MonoBehaviour {
	public GameObject Exp_Wave_05;
	public SpawnAerolite spawnAerolite;

	// Use this for initialization
	void Start () {
		
		spawnAerolite = GameObject.Find ("SpawnAerolite").GetComponent<SpawnAerolite> ();



	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Boundary" ||other.gameObject.tag=="Bullet"||other.gameObject.tag=="ICBM" ||other.gameObject.tag == "ICBMRang") {
			return;
		}
		spawnAerolite.enabled = false;
		Instantiate (Exp_Wave_05, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
