/*
 * Each frame, yaws this object to match the object named camGrandParent and places it at the
 * target's position, half a unit higher.
 */
using UnityEngine;

public class TargetCameraFollow : MonoBehaviour {

	public Transform target;
	public Transform target1;
	


	// Use this for initialization
	
	void Start () {
		
	}
	
	// Update is called once per frame
	
	void Update () 
	{
		cameraPivot = GameObject.Find("camGrandParent");
	target1 = cameraPivot.transform;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, target1.transform.eulerAngles.y ,transform.eulerAngles.z);
		// Y, then z, then x are taken from the target, so a target at (2,1,4) puts this object at
		// (2,1.5,4).
		transform.position = new Vector3(transform.position.x, target.transform.position.y +0.5f, transform.position.z); 
		transform.position = new Vector3 (transform.position.x, transform.position.y, target.transform.position.z);
		transform.position = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
		
	}
	
	public GameObject cameraPivot; 
}
