/*
 * In each physics step, places this object at the target's position raised by one unit, set axis
 * by axis as y, then z, then x.
 */
using UnityEngine;

public class rotomatch : MonoBehaviour {
	public Transform target;
	// Use this for initialization

	void Start () 
	{
	
	}

	void FixedUpdate () 
	{
		this.transform.position = new Vector3(transform.position.x, target.position.y +1, transform.position.z); 
		this.transform.position = new Vector3 (transform.position.x, transform.position.y, target.transform.position.z);
		this.transform.position = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
	}
}
