using UnityEngine;

public class destroypickups : MonoBehaviour
{
	void Start()
		{
		}
	
	/// <summary>
	/// Removes this object the first time a Player-tagged collider enters.
	/// </summary>
	void OnTriggerEnter(Collider player)
	{
		if (player.tag == "Player") 
		{
			// destroy torch and radio etc
			Destroy(gameObject);
		}
	}
}
