using UnityEngine;

public class GyroCameraRig : MonoBehaviour {
	
    /// <summary>
    /// Separate from gyro.gyroBool; each script keeps its own flag.
    /// </summary>
    public static bool gyroBool;
 
    private Gyroscope gyro;
 
    private Quaternion quatMult;
 
    private Quaternion quatMap;
	
	GameObject camGrandparent;

	
  	/// <summary>
  	/// Built in Awake so the rig exists before other scripts' Start runs.
  	/// </summary>
  	public void Awake()
    {
		//Need to have a bit of hierarch before the camera to rotate all these objects parenting camera
		//To maintain position, and local rotation, parent first to a child at 0,0,0
		//To reorientate rotate the child.
		
		Transform originalParent = transform.parent; //Get whatever the camera was parented to - e.g. player character
		GameObject camParent = new GameObject( "camParent" ); //Intermediate object
		camParent.transform.position = transform.position; //Assign position of this object to the intermediate
		transform.parent = camParent.transform; //camera now parented with local values retained
		// CameraPivotSync and TargetCameraFollow find this object by this exact name.
		camGrandparent = new GameObject( "camGrandParent" ); //extra level of parenting for rotation
		camGrandparent.transform.position = transform.position; //set new grandparent at same position as parent
		camParent.transform.parent = camGrandparent.transform; //Parent local rotator to zeroed out container
		camGrandparent.transform.parent = originalParent; //Set the parent in our Hierarchy which would have been there originally
		
        gyroBool = SystemInfo.supportsGyroscope;
		if (gyroBool == true)
		{
			this.gyro = Input.gyro;
			this.gyro.enabled = true;
			if ( Screen.orientation == ScreenOrientation.LandscapeLeft )
			{
				camParent.transform.eulerAngles = new Vector3(90f, 90f, 0f); //Needed to rotate local gyro coordinates to world space
				quatMult = new Quaternion( 0, 0, 0.7071f, 0.7071f );
			}
			else if ( Screen.orientation == ScreenOrientation.Portrait )
			{
				camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f); //Needed to rotate local gyro coordinates to world space
				quatMult = new Quaternion( 0, 0, 1f, 0f );
			}
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else
			print ( "NO GYRO" );
    }
	
	// Use this for initialization
	
	void Start () {
		
	}
	
	// Update is called once per frame


	
	void Update () 
	{
		if (gyroBool == true)
		{
			quatMap = gyro.attitude;
			transform.localRotation = quatMap * quatMult;
		}
	}
}
