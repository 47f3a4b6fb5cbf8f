using UnityEngine;

public class CameraPivotSync : MonoBehaviour {

	public Transform target;
	public Transform target1;
	
	// Use this for initialization
	
	void Start () {
		
	}
	
	// Update is called once per frame
	
	void Update () 
	{
		// Looks the rig up by name every frame; rotation copies target's yaw, not target1's.
		cameraPivot = GameObject.Find("camGrandParent");
	target1 = cameraPivot.transform;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, target.transform.eulerAngles.y ,transform.eulerAngles.z);
		
	}
	
	public GameObject cameraPivot; 
}
