using UnityEngine;

/// <summary>
/// Empty behaviour. Attaching it changes nothing at runtime.
/// </summary>
public class TestScript : MonoBehaviour
{
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
