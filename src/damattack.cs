/*
 * Reads attack strength from device shaking and applies it to enemies in its trigger: Update
 * measures motion against the snapshot LateUpdate takes, and OnTriggerStay sets the enemy's Zom
 * flags when attack exceeds 1 and slash holds.
 */
using UnityEngine;

public class damattack : MonoBehaviour 
{
	public int counter;
	public float attack;
	public int health = 100;
	public float latea;
	public bool slash;
	public Zom Zom1;
	public float lateb;
	public float latec;

	
	public void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag  == "Monster" )
		{ 
			other.gameObject.tag = "Damaged";
			counter++;
		}
		
		Zom1 = (Zom)other.GetComponent("Zom");
		if(attack > 1 && slash == true && other.gameObject.tag == "Monster")
		{
			other.GetComponent<Animation>().Play("death", PlayMode.StopAll);
			Debug.Log("yess");
			Zom1.Stabbed = true;
		}
		if(attack > 1 && slash == true && other.gameObject.tag == "Damaged")
		{
			other.GetComponent<Animation>().Play("death", PlayMode.StopAll);
			Zom1.Stab = true;
		}
	}
	
	public void OnTriggerExit (Collider other)
	
	{	
		if(other.gameObject.tag == "Monster")
				other.gameObject.tag = "Damaged";
		;}
	
	void Start ()
		{
		health = 100;
	}
		
		


	void Update ()
	{
	Vector3 fwd = transform.TransformDirection (-Vector3.forward);
	
	// Sets slash while any collider lies within 1 unit behind this object, and clears it otherwise.
	if (Physics.Raycast (transform.position, fwd, 1))
	slash = true;
	else
	slash = false;
	
// Every 101 Monster tags turned to Damaged cost one health point, and the count restarts.
if (counter > 100)
		{
		counter = 0;
		health -= 1;
	}
	
	
		// Sum of the per-axis changes in absolute acceleration since the previous LateUpdate; for
		// example, |x| going from 0.2 to 0.9 with y and z unchanged gives 0.7, below the threshold
		// of 1.
		attack = Mathf.Abs( Mathf.Abs(Input.acceleration.x) - latea ) +
		Mathf.Abs( Mathf.Abs(Input.acceleration.y) - lateb ) +
		Mathf.Abs( Mathf.Abs(Input.acceleration.z) - latec );
	}
	void OnGUI () 
	
	{
		
		
	}
	void LateUpdate ()
	{
		latea = Mathf.Abs(Input.acceleration.x);
		lateb = Mathf.Abs(Input.acceleration.y);
		latec = Mathf.Abs(Input.acceleration.z);
	}
}
