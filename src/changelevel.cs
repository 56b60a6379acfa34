/*
 * Loads another scene when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class changelevel : MonoBehaviour {

	void Start () {
	
	}
	void OnTriggerEnter (Collider player){
		if (player.tag == "Player"){
		Application.LoadLevel ("sdfv4");
			Debug.Log(player);
	}
	}
}
