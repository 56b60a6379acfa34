using UnityEngine;

/// <summary>
/// Switches this object between chase and waypoint behaviour according to the camera's heat.
/// </summary>
public class Scriptswitch : MonoBehaviour {
	
	public GUItest cameraGUItest;
	public AIghostchase aiCube;
	public 		Waypointscript wayPointScript;
	
	
	

	
	
	// Use this for initialization
	void Start () {
		
	// Expects "Main Camera" to carry GUItest and "ghostaimobwithanimation" to carry both AI
	// components.
	cameraGUItest = GameObject.Find("Main Camera").GetComponent<GUItest>();
	aiCube = GameObject.Find("ghostaimobwithanimation").GetComponent<AIghostchase>();
	wayPointScript = GameObject.Find("ghostaimobwithanimation").GetComponent<Waypointscript>();
	
	}
	
	// Update is called once per frame
	void Update ()
	
	
	{
		
		// Between 35 and 40 neither branch runs, so the last state holds and the two behaviours do
		// not flicker.
		if(cameraGUItest.heat<= 35)
		{
			((AIghostchase)GetComponent(typeof(AIghostchase))).enabled = true;
			((Waypointscript)GetComponent(typeof(Waypointscript))).enabled = false;
				
		}
		
		if(cameraGUItest.heat>= 40)
		{
			((AIghostchase)GetComponent(typeof(AIghostchase))).enabled = false;
			((Waypointscript)GetComponent(typeof(Waypointscript))).enabled = true;
				
		}
		
	}
	
	
}
