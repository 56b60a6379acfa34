/*
 * Each frame, once the pickupClue on PlayerBn reports TorchLight, this enables the object's Light
 * and the LightBehavior on Spotlight; nothing here turns them off.
 */
using UnityEngine;

public class TorchBackOn : MonoBehaviour
{
	private Light torchLight;
	
	public  pickupClue MyTorch;
	
	public LightBehavior scriptOn;
	// Use this for initialization
	
	
	void Start ()
	{
		
		MyTorch = GameObject.Find("PlayerBn").GetComponent<pickupClue>();
		
		
		scriptOn = GameObject.Find("Spotlight").GetComponent<LightBehavior>();
		
		torchLight = GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(MyTorch.TorchLight == true)
		{
			torchLight.enabled = true;
			scriptOn.enabled = true;
		}
	}
}
