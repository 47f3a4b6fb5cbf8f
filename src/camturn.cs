using UnityEngine;

public class camturn : MonoBehaviour 
{
	public int trans;
	public int trans1;
	public bool turn;
	
	void Start () 
	{
		
	}
	void Update () 
	{
		if(turn == true)
		{
			trans1 = (int)transform.eulerAngles.y;
			// Turns 10 degrees per frame until the angle read before the turn is over 180 past the
			// start, counted across 0.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + -10, transform.eulerAngles.z);
			
		}
		if((trans - trans1 + 360) % 360 > 180)
		turn = false;
	}
	
	void OnGUI () 
	{
		
		if (GUI.Button (new Rect (10, 70, 50, 30), "Turn")) 
		{
			trans = (int)transform.eulerAngles.y;
			turn = true;
		}
	}
}
