using UnityEngine;

/// <summary>
/// Has no behaviour of its own, since Start is empty.
/// </summary>
public class FollowPath : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
