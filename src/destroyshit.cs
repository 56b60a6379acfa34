using UnityEngine;

public class destroyshit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Any collider destroys this object, not only the player.
	/// </summary>
	void OnTriggerEnter(Collider gateopen) {
	Debug.Log(gateopen);
		Destroy(gameObject);
	}
}
