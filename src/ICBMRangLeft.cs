/*
 * Same targeting as ICBMRang but tracks the first entry, so any stored aerolite gives this missile
 * a target.
 */
using System.Collections.Generic;
using UnityEngine;

public class ICBMRangLeft : MonoBehaviour {
	public List<Transform> targets;
	public GameObject target;
	public Vector3 TargetDirection;
	public ICBMMoveLeft icbmmove;
	public GameObject iCBMself;

	void Start()
	{
		icbmmove = GetComponent<ICBMMoveLeft> ();
		targets = new List<Transform>();
		iCBMself = GameObject.Find ("ICBMselfLeft");

	}

	void Update()
	{
		LockTargets();
	}

	void LockTargets()
	{
		try{
			// An empty list makes the indexer throw, which the catch turns into straight flight.
			if (targets[0] != null){
				target.transform.position = targets [0].transform.position;
				TargetDirection = (target.transform.position - transform.position).normalized;
				icbmmove.TrackMove ();
			}

			if (targets[0] == null){

				icbmmove.StraightMove ();

			}
		}
		catch{

			icbmmove.StraightMove ();

		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Only aerolite entries refresh the list; walking backwards lets RemoveAt run without
		// skipping entries.
		if (other.gameObject.tag == "Aerolite")
		{
			GameObject[] gos = GameObject.FindGameObjectsWithTag("Aerolite");
			foreach (GameObject item in gos)
			{
				targets.Add(item.transform);
			}

			for (int i = targets.Count - 1; i >= 0; --i)
			{
				if (targets[i] == null)
				{
					targets.RemoveAt(i);
				}
			}
		}
	}

}
