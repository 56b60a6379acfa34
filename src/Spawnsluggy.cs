/*
 * Spawns one Sluggy at a fixed world point on the first Player-tagged trigger entry, then removes
 * only this component.
 */
using UnityEngine;

public class Spawnsluggy : MonoBehaviour {

	public GameObject Sluggy;

	// Use this for initialization
	void Start () {
	
	}
	
	void  OnTriggerEnter(Collider slugspawn) {
		if(slugspawn.tag == "Player") {
			Instantiate(Sluggy, new Vector3(246,1,647), Quaternion.identity);
			Object.Destroy(this);
		}
	}
}
