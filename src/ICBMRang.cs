/*
 * Picks a target for the missile: aerolite entries gather in targets, and each frame index 2 is
 * tracked through ICBMMove, otherwise flight stays straight.
 */
using System.Collections.Generic;
using UnityEngine;

public class ICBMRang : MonoBehaviour {
    public List<Transform> targets;
	public GameObject target;
	public Vector3 TargetDirection;
	public ICBMMove icbmmove;
	public GameObject iCBMself;

    void Start()
    {
		icbmmove = GetComponent<ICBMMove> ();
        targets = new List<Transform>();
		iCBMself = GameObject.Find ("ICBMself");
		
    }

    void Update()
    {
        LockTargets();
    }

    void LockTargets()
    {
		try{
			// With fewer than three entries the indexer throws and the catch below falls back to
			// straight flight.
			if (targets[2] != null){
				// The target marker is moved onto the chosen aerolite and the direction is taken
				// from it.
				target.transform.position = targets [2].transform.position;
				TargetDirection = (target.transform.position - transform.position).normalized;
				icbmmove.TrackMove ();
			}

			if (targets[2] == null){
				
				icbmmove.StraightMove ();

			}
		}
		catch{

			icbmmove.StraightMove ();

		}
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Aerolite")
        {
            GameObject[] gos = GameObject.FindGameObjectsWithTag("Aerolite");
            foreach (GameObject item in gos)
            {
                // Every aerolite in the scene is appended on each entry, so the same one can be
                // listed several times.
                targets.Add(item.transform);
            }

            for (int i = targets.Count - 1; i >= 0; --i)
            {
                // Destroyed objects compare equal to null under Unity's ==, so this drops
                // aerolites already gone.
                if (targets[i] == null)
                {
                    targets.RemoveAt(i);
                }
            }
        }
    }

}
