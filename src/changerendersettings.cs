/*
 * Turns scene ambient light black when a Player-tagged collider enters.
 */
using UnityEngine;

public class changerendersettings : MonoBehaviour {

	void OnTriggerEnter(Collider Playerlight){
		if(Playerlight.tag == "Player"){
			RenderSettings.ambientLight = Color.black;
		}
	}
}
