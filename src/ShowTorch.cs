/*
 * Shows or hides the MeshRenderers on this object's direct children every frame according to
 * Showtorch; deeper descendants and this object's own renderer are left as they are.
 */
using UnityEngine;

public class ShowTorch : MonoBehaviour {
	
	public bool Showtorch;
	
	
	public LightBehavior torchBeDead;

	// Use this for initialization
	void Start () {
	
		
		// Needs an object named Spotlight with a LightBehavior when this starts.
		torchBeDead = GameObject.Find("Spotlight").GetComponent<LightBehavior>();
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(Showtorch == false)
		{
			for(int i = 0; i < transform.childCount; i++)
				
				if(transform.GetChild(i).GetComponent<MeshRenderer>())
					
				
				transform.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
		
		}	
		
		else if(Showtorch == true)
		{
			for(int i = 0; i < transform.childCount; i++)
				
				if(transform.GetChild(i).GetComponent<MeshRenderer>())
					
				
				transform.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
			
		}
	}
}
