using UnityEngine;

public class killedscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Any collider loads scene "sdf", not only the player.
	/// </summary>
	void OnTriggerEnter(Collider Player) {
	//player kills sluggy
		
	 Application.LoadLevel("sdf");

	}
}
