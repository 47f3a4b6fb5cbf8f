using UnityEngine;

public class gyro : MonoBehaviour 
{
	public static bool gyroBool;
	private Gyroscope gyroscope;
	private Quaternion quatMult;
	private Quaternion quatMap;
	GameObject camGrandparent;
	Quaternion rotFix;
	
		public void Awake()
	{
	}
	
	void Start () 
	{
		//Need to have a bit of hierarch before the camera to rotate all these objects parenting camera
		//To maintain position, and local rotation, parent first to a child at 0,0,0
		//To reorientate rotate the child.
		
		Transform originalParent = transform.parent; //Get whatever the camera was parented to - e.g. player character
		GameObject camParent = new GameObject( "camParent" ); //Intermediate object
		camParent.transform.position = transform.position; //Assign position of this object to the intermediate
		transform.parent = camParent.transform; //camera now parented with local values retained
		camGrandparent = new GameObject( "camGrandParent" ); //extra level of parenting for rotation
		camGrandparent.transform.position = transform.position; //set new grandparent at same position as parent
		camParent.transform.parent = camGrandparent.transform; //Parent local rotator to zeroed out container
		camGrandparent.transform.parent = originalParent; //Set the parent in our Hierarchy which would have been there originally
		
		// Static, so every gyro instance shares the last value written.
		gyroBool = SystemInfo.supportsGyroscope;
		
		if (gyroBool == true)
		{
			gyroscope = Input.gyro;
			gyroscope.enabled = true;
			
			// Only LandscapeLeft and Portrait are handled; the tilt puts the device's flat pose
			// facing forward.
			if ( Screen.orientation == ScreenOrientation.LandscapeLeft )
				camParent.transform.eulerAngles = new Vector3(90f, 90f, 0f); //Needed to rotate local gyro coordinates to world space
			else if ( Screen.orientation == ScreenOrientation.Portrait ) 
				camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f); //Needed to rotate local gyro coordinates to world space
			
			if ( Screen.orientation == ScreenOrientation.LandscapeLeft )
				rotFix = new Quaternion( 0, 0, 0.7071f, 0.7071f ); //Needed to rotate local gyro coordinates to world space
			else if ( Screen.orientation == ScreenOrientation.Portrait )
				rotFix = new Quaternion( 0, 0, 1f, 0f ); //Needed to rotate local gyro coordinates to world space
			// The screen stays on while steering without touches.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else
			print ( "NO GYRO" );
	}
	
	void Update () 
	{
		if (gyroBool == true)
		{
			// Set as local rotation so camParent's fixed tilt and the grandparent's turning apply
			// on top.
			transform.localRotation = gyroscope.attitude * rotFix;
		}
	}
}
