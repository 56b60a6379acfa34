/*
 * Opens the gate when a Player-tagged collider enters after PlayerBn's PlayerManager has the key,
 * then removes this component so it fires once.
 */
using UnityEngine;

public class OPengate : MonoBehaviour {

	public	GameObject 		gateObj ;
	public PlayerManager key;
	public AudioClip		gateSound ;

	// Use this for initialization

	void Start () 
	{
	key = GameObject.Find ("PlayerBn").GetComponent<PlayerManager>();

	}
	
	void OnTriggerEnter(Collider gateopen) 
	{
		Debug.Log (gateopen);
		if(gateopen.tag == "Player" && key.keyGot == true)
		{	
			
			animation.Play("Open");
			audio.PlayOneShot(gateSound);
			Debug.Log (" gate is open");
			
			Destroy(this);
			
			
			
		}
		
	}
	
}
