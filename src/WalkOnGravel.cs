/*
 * Raises the static gravBool while a Player-tagged collider is inside; every instance writes that
 * one shared flag.
 */
using UnityEngine;

public class WalkOnGravel : MonoBehaviour {
	public static bool gravBool = false;
	// Use this for initialization
	void Start () {
				
	}

	void OnTriggerEnter(Collider playerCol) {
		if(playerCol.tag == "Player"){
			gravBool = true;
		}
	}
	
	void OnTriggerExit(Collider playerCol) {
		if(playerCol.collider.gameObject.tag == "Player") {
			gravBool = false;
		}
	}
}
