/*
 * Draws the main menu with the same 1920×1200 scaled layout as the in-game HUD. Start loads the
 * scene This One2 and Exit quits. Credits opens a panel that stays up until its Back button clears
 * guiCredits.
 */
using UnityEngine;

public class menuscreen : MonoBehaviour
{
	public GUISkin Buttonskin;

	public GUISkin CreditsSkin;

	private bool guiCredits;

	public Vector3 scale;

	public float originalWidth = 1920f;

	public float originalHeight = 1200f;

	private void Start()
	{
		// Sets time running again, since the pause and death screens set timeScale to 0 and can
		// lead back here.
		Time.timeScale = 1f;
	}

	private void OnGUI()
	{
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		GUI.skin = this.Buttonskin;
		GUI.Label(new Rect(10f, 1100f, 675f, 275f), " Copyright: Example Game Studio, 2013 ");
		if (GUI.Button(new Rect(850f, 275f, 195f, 30f), "Start"))
		{
			Application.LoadLevel("This One2");
			// AudioListener.pause is global, so it is cleared here for the new scene.
			AudioListener.pause = false;
		}
		if (GUI.Button(new Rect(850f, 350f, 195f, 30f), "Exit"))
		{
			Application.Quit();
		}
		if (GUI.Button(new Rect(300f, 575f, 195f, 30f), "Credits"))
		{
			this.guiCredits = true;
		}
		// The credits panel is drawn on each call while guiCredits is true, on top of whatever it
		// overlaps.
		if (this.guiCredits)
		{
			GUI.Box(new Rect(1300f, 150f, 600f, 500f), "Credits");
			GUI.Label(new Rect(1265f, 200f, 450f, 150f), "Programmers: Alex Rowan. Jordan Vale ");
			GUI.Label(new Rect(1265f, 275f, 450f, 150f), "Artists: Casey Lin. Jordan Vale. Morgan Reyes");
			GUI.Label(new Rect(1265f, 355f, 450f, 150f), "Sound: Taylor Finch");
			GUI.Label(new Rect(1265f, 405f, 450f, 150f), "Game Design:Riley Stone. Morgan Reyes ");
			GUI.Label(new Rect(1265f, 455f, 450f, 150f), "Contact us @:https://www.studio.example/contact and ");
			GUI.Label(new Rect(1265f, 535f, 450f, 150f), "http://www.games.example/games/run-into-the-dark");
			if (GUI.Button(new Rect(1350f, 630f, 195f, 30f), "Back"))
			{
				this.guiCredits = false;
			}
		}
		// Restores the saved matrix so later GUI code draws unscaled.
		GUI.matrix = matrix;
	}
}
