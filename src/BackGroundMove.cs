/*
 * Scrolls this background along negative world z and snaps it back onto FollowTarget, first after
 * rate seconds, then every 2*rate (rate 5 gives 5, 15, 25).
 */
using UnityEngine;

public class BackGroundMove : MonoBehaviour
{
    public GameObject FollowTarget;
    private float nextime;

    public float rate;
    public float Speed = 1;
    // Use this for initialization
    void Start()
    {
        nextime = rate;
    }

    // Update is called once per frame
    void Update()
    {
		// Holding Space quits the built game.
		if (Input.GetKey (KeyCode.Space)) {
			Application.Quit ();
		}


        gameObject.transform.Translate(0, 0, -Speed* Time.deltaTime, Space.World);
        if (Time.time >= nextime)
        {
            gameObject.transform.position = FollowTarget.transform.position;
            nextime = Time.time + rate*2;
        }
    }
}
