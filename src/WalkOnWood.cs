/*
 * Tracks Player presence in the private static woodBool; all instances share it, so the latest
 * enter or exit wins.
 */
using UnityEngine;

public class WalkOnWood : MonoBehaviour {
	private static bool woodBool = false;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider wood) {
		if(wood.collider.gameObject.tag == "Player") {
			woodBool = true;
		}
	}
	
	void OnTriggerExit(Collider wood) {
		if(wood.collider.gameObject.tag == "Player") {
			woodBool = false;
		}
	}
	
}
