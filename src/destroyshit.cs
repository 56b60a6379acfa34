using UnityEngine;

public class destroyshit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Any collider destroys this object, not only the player.
	/// </summary>
	void OnTriggerEnter(Collider other) {
	Debug.Log(other);
		Destroy(gameObject);
	}
}
