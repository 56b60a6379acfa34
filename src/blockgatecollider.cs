using UnityEngine;

public class blockgatecollider : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Only logs whatever enters the trigger.
	/// </summary>
	void OnTriggerEnter(Collider gateopen) {
	Debug.Log(gateopen);
	}
}
