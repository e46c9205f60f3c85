using UnityEngine;

public class Destor : MonoBehaviour {

	public GameObject LeftTarget;
	public GameObject RightTarget;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes this object once both targets are destroyed or unset.
		if (RightTarget == null && LeftTarget == null) {
			Destroy (gameObject);
		}
	}
}
