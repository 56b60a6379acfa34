/*
 * Switches this object between its chaseplayer and FollowPath components using the camera's
 * GUItest heat: it chases at 35 or below and follows the path at 40 or above.
 */
using UnityEngine;

public class Scriptswitch : MonoBehaviour {
	
	public GUItest cameraGUItest;
	public chaseplayer aiCube;
	public 		FollowPath wayPointScript;
	
	
	

	
	
	// Use this for initialization
	void Start () {
		
	cameraGUItest = GameObject.Find("Main Camera").GetComponent<GUItest>();
	aiCube = GameObject.Find("ghostaimobwithanimation").GetComponent<chaseplayer>();
	wayPointScript = GameObject.Find("ghostaimobwithanimation").GetComponent<FollowPath>();
	
	}
	
	// Update is called once per frame
	void Update ()
	
	
	{
		
		// Between 35 and 40 neither branch runs, so the last choice stays. The components toggled
		// are this object's own, looked up each frame.
		if(cameraGUItest.heat<= 35)
		{
			((chaseplayer)GetComponent(typeof(chaseplayer))).enabled = true;
			((FollowPath)GetComponent(typeof(FollowPath))).enabled = false;
				
		}
		
		if(cameraGUItest.heat>= 40)
		{
			((chaseplayer)GetComponent(typeof(chaseplayer))).enabled = false;
			((FollowPath)GetComponent(typeof(FollowPath))).enabled = true;
				
		}
		
	}
	
	
}
