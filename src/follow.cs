/*
 * Each frame copies the target's local yaw, keeping this object's own local pitch and roll.
 */
using UnityEngine;

public class follow : MonoBehaviour
{
	public Transform target;

	void Start () {
	

	}
	
	void Update () 
	{
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, target.transform.localEulerAngles.y ,transform.localEulerAngles.z);
	}
}
