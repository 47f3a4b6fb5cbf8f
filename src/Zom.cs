/*
 * Pushes a hit enemy back: while Stabbed or Stab is set it slides backward and counts frames, and
 * on the 16th frame it clears the flag and plays idle or death.
 */
using UnityEngine;

public class Zom : MonoBehaviour {
	/// <summary>
	/// Set on this Zom alone by the weapon that hits it.
	/// </summary>
	public bool Stabbed;
	public bool Stab;
	public int counter;
	public int counter1;
	public GameObject EnemyObject;
	
	void Start () {
	
	}
	
	void Update () {
		if (Stabbed == true)
		{
			counter++;
			transform.Translate(-Vector3.forward * 2 * Time.deltaTime);
			
		}
		if (counter > 15)
		{
			Stabbed =false;
			counter = 0;
			GetComponent<Animation>().Play("idle",PlayMode.StopAll);
		}
		if (Stab == true)
		{
			counter1++;
			transform.Translate(-Vector3.forward * 3 * Time.deltaTime);
			
		}
		if (counter1 > 15)
		{
			Stab =false;
			counter1 = 0;
			// The Stab path also destroys the object held in EnemyObject.
			Destroy(EnemyObject.gameObject);
			GetComponent<Animation>().Play("death", PlayMode.StopAll);
		}
		if (counter1 > 100)
			Destroy(gameObject);
	}
}
