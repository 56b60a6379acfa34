/*
 * Casts a ray forward from this object on each OnGUI call. When the ray hits something within 5
 * units that carries one of several sign, car or door tags, it draws that tag's fixed message in
 * one fixed screen rectangle using the shared style.
 */
using UnityEngine;
public class Signpopuptext : MonoBehaviour {
	
	//This is a shitty way of doing it, but I don't know any other way yet
	
		private RaycastHit hit;
	
	    /// <summary>
	    /// Public, so it can be styled in the Inspector; every label below uses it.
	    /// </summary>
	    public GUIStyle style_middleBottom = new GUIStyle();
	
	// Use this for initialization
	void Start () {
		
		}
	
	// Update is called once per frame
	void Update () {
	}

	
	void OnGUI ()
	{
		
		// The mask ~(1 << 12) hits every layer except layer 12. OnGUI can run several times per
		// frame, once per GUI event, so the raycast and logging repeat with each event.
		if (Physics.Raycast(transform.position,transform.forward,out hit,5,~(1 << 12))){
						//You can see the Debug.log's in the log in unity to see what the raycast is looking at. 
			Debug.Log(this.gameObject);
			
			
			
			
			
			// Each tag is tested separately, but a transform has one tag, so at most one label is
			// drawn. The rectangle is in absolute pixels and does not scale with resolution.
			if(hit.transform.tag == "sign1"){
				GUI.Label( new Rect(825, 400, 250, 20), "I'm corpse finding tonight...Damn. Kenji has lost the key to the back gate too. It could be near the maintenance shed though...",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "sign2"){
				GUI.Label( new Rect(825, 400, 250, 20), "One corpse has been sighted near a clearing through Tori gates. A second corpse atop the stone steps to heaven.",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "sign3"){
				GUI.Label( new Rect(825, 400, 250, 20), "Life is an important thing we receive. Think once more about your parents, your siblings, your children. Don't suffer alone. Please talk with someone.",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "sign4"){
				GUI.Label( new Rect(825, 400, 250, 20), "Tori gates - 1km",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "sign5"){
				GUI.Label( new Rect(825, 400, 250, 20), "Please respect your surroundings.",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "closedsign"){
				GUI.Label( new Rect(825, 400, 250, 20), "Closed. Please return during opening hours.",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "lockedcar"){
				GUI.Label( new Rect(825, 400, 250, 20), "Fuck off. Car is broken.",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "sign6"){
				GUI.Label( new Rect(825, 400, 250, 20), "Tori gates - 100m.",style_middleBottom );
			Debug.Log("hitting sign");
			}
			if(hit.transform.tag == "doorlocked"){
				GUI.Label( new Rect(825, 400, 250, 20), "Locked.",style_middleBottom );
			Debug.Log("hitting sign");
			}
	
			
			
			
			
			
			
			
			}
	
		}
}
