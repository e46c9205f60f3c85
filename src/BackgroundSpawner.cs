using UnityEngine;

public class BackgroundSpawner : MonoBehaviour {

	public GameObject BackGound;
	public GameObject BackGoundP;
	private float nextime;
	public float rate;



	// Use this for initialization
	void Start () {
		nextime = rate * 2;
	}
	
	// Update is called once per frame
	void Update () {
		// The first background spawns at 2 * rate seconds, then one every 2 * rate.
		if (Time.time >= nextime) {
			Instantiate (BackGound, BackGoundP.transform.position ,BackGoundP.transform.rotation);
			nextime = Time.time + rate*2;
		}
	}
}
