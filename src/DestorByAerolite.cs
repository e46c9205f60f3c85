/*
 * Moves an aerolite down world z and spins it; on trigger hits it ignores boundaries, missile
 * ranges and aerolites, spawns Flash, and dies alone against the player, otherwise taking the
 * other object with it.
 */
using UnityEngine;

public class DestorByAerolite : MonoBehaviour {
	public GameObject Explosionp1;
	public GameObject Flash;
	public float Speed =10; 
	public float MaxRotate=50;
	public float MinRotate=10;
	void Update () {

		transform.Translate (0, 0, -Speed, Space.World);

		// A new random turn rate between MinRotate and MaxRotate is drawn every frame.
		transform.Rotate (0, 0, Random.Range(MinRotate,MaxRotate) * Time.deltaTime, Space.Self);
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Boundary" ||other.gameObject.tag=="ICBMRang"||other.gameObject.tag=="Aerolite") {
			return;
		}
		if (other.gameObject.tag == "Player") {

			Instantiate (Flash, Explosionp1.transform.position, Explosionp1.transform.rotation);
			Destroy (gameObject);


			return;
		}
		Instantiate (Flash, Explosionp1.transform.position, Explosionp1.transform.rotation);
		Destroy (other.gameObject);
		Destroy (gameObject);
	}


}
