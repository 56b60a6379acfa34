/*
 * Tracks two 0–100 meters, heat and sprint, from the speed of the Player's CharacterController,
 * and fits the main camera's viewport to 16:9. Standing still drains both meters. Moving raises
 * heat, and holding Run also fills sprint and adds more heat. Scriptswitch reads heat.
 */
using UnityEngine;

public class GUItest : MonoBehaviour {
	
	public CharacterController characterController;
	public Texture2D HUDfortempandrunVER2;
	public Texture2D coldnhotHUD;
	public Texture2D sprintRunHUD;

	
	public float heat;
	public float sprint;
	
	


	// Use this for initialization
	void Start () {
	
		characterController = GameObject.Find("Player").GetComponent<CharacterController>();
		
		
	}
	
	// Keeps the main camera at a 16:9 view, letterboxed inside the screen
	void OnGUI () {
	
		Camera mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		mainCamera.aspect = 1.7777778f;
		int viewWidth = Screen.width;
		// Example: a 1600x800 screen gives height 900, which overflows by 100. Height becomes 800
		// and width drops by 177 to 1423, placed at x 89.
		int viewHeight = (int)(Screen.width / mainCamera.aspect);
		if(viewHeight > Screen.height){
			
			int overflow = viewHeight - Screen.height;
			viewHeight = Screen.height;
			viewWidth -= (int)(overflow * mainCamera.aspect);
		}
		mainCamera.pixelRect = new Rect(Screen.width / 2 - viewWidth / 2, Screen.height / 2 - viewHeight / 2, viewWidth, viewHeight);
	}
	
	// Update is called once per frame
	void Update () {
	
		// A speed at or below 0.01 counts as standing still; heat falls 5 per second down to 0.
		if (characterController.velocity.magnitude <= 0.01f){
			
			heat -= Time.deltaTime * 5;
			if(heat < 0.0){
				
				heat = 0;
			}
			
			sprint -= Time.deltaTime * 3;
			if(sprint < 0.0){
				
				sprint = 0;
			}
			sprint -= Time.deltaTime * 3;
			if(sprint < 0.0){
				
				sprint = 0;
			}
			


		}
	
		if(characterController.velocity.magnitude > 0.01f){
			
			// Moving adds 1 heat per second and running adds 2 more, so running raises heat 3 per
			// second up to 100 while sprint fills 5 per second.
			heat += Time.deltaTime * 1;
			if(heat > 100){
				
				heat = 100;
				
				
			}
			
			if(Input.GetButton("Run") == true)
			{

				sprint += Time.deltaTime * 5;
				if(sprint > 100){
				
					sprint = 100;
				
				}
				
				heat += Time.deltaTime * 2;
				if(heat > 100){
				
					heat = 100;
				
				
				
			}

}


}


}
}
