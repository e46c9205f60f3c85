/*
 * Gives the missile its two flight modes, called each frame by ICBMRang: both push along local z
 * at Speed, TrackMove also turns it.
 */
using UnityEngine;

public class ICBMMove : MonoBehaviour
{

	public ICBMRang icbmrang;
    public float Speed = 1;
    public float RSpeed = 5;

    // Use this for initialization
    void Start()
    {
		icbmrang = GetComponent<ICBMRang> ();

    }

	public void TrackMove(){

		transform.Translate (0, 0, Speed*Time.deltaTime, Space.Self);

		Quaternion targetRotation = Quaternion.LookRotation(icbmrang.TargetDirection, Vector3.up);
		// The blend factor RSpeed*deltaTime, e.g. 5*0.02 = 0.1, closes a tenth of the remaining
		// angle per frame.
		Quaternion toRotation = Quaternion.Lerp (transform.rotation, targetRotation , RSpeed*Time.deltaTime);
		GetComponent<Rigidbody> ().MoveRotation (toRotation);

	}


	public void StraightMove(){

		transform.Translate (0, 0, Speed*Time.deltaTime, Space.Self);

	}


}
