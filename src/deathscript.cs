/*
 * Shows a death screen once a Player-tagged collider enters this trigger. OnGUI then draws
 * fixed-position textures and two buttons, each of which loads mainmenu and sets time scale to 1.
 */
using UnityEngine;

public class deathscript : MonoBehaviour
{	
	public Texture youaredead;
	public Texture nooneleavesalive;
	public Texture bloodspat;	
	public Texture bloodspat2;	
	bool dead;
	
	void Start()
		{
		}
	
	void OnTriggerEnter(Collider player)
	{
		if (player.tag == "Player") 
			dead = true;
	}
	
	void OnGUI()
	{
		if (dead)
		{			
		// draw guis
		GUI.DrawTexture(new Rect(700, 200, 600, 200),bloodspat2);
		GUI.DrawTexture(new Rect(700, 250, 587, 115),youaredead);			
		GUI.DrawTexture(new Rect(835,335,250,200),bloodspat);			
		GUI.DrawTexture(new Rect(835,435,250,200),bloodspat);
		
		
		Camera myCam = GameObject.Find("Main Camera").GetComponent<Camera > ();
		// This letterboxes the camera to 16:9. At 1920x1200, height is 1080, so the rect is offset
		// 60 from the bottom. At 1920x1000, height would be 1080, which is too tall, so radjust is
		// 80, width becomes 1778 and height becomes 1000.
		myCam.aspect = 16.0f / 9.0f;
		int width = Screen.width;
		int height = (int) (Screen.width/myCam.aspect);
		if (height > Screen.height )
		{
    		int radjust = height - Screen.height;
    		height = Screen.height;
    		width -= (int) (radjust * myCam.aspect);
		}
		myCam.pixelRect = new Rect((Screen.width/2 - width/2),(Screen.height/2 - height/2),width, height);
		
		// make the button press stuff
		if(GUI.Button(new Rect(880,400,195,30), "Play Again"))
			{
			Application.LoadLevel("mainmenu");
			Time.timeScale = 1;
			}
		
		if(GUI.Button(new Rect(890,500,195,30), "Exit"))
			{
			Application.LoadLevel("mainmenu");
			Time.timeScale = 1;
			}
		}
	}
}
