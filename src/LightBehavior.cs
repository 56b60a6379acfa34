using UnityEngine;
using System.Collections;

/// <summary>
/// Switches the Light on this object between regular and overload spot angle, intensity and range.
/// </summary>
public class LightBehavior : MonoBehaviour
{
	private float regularSpotAngle = 30.0f;
	private float overloadSpotAngle = 120.0f;
	private float regularIntensity = 2.5f;
	private float overloadIntensity = 5.0f;
	private float regularRange = 30.0f;
	private float overloadRange = 60.0f;
	private bool overloadIsOn = false;
	private Light torchLight;
	public float overloadTimer;
		
	void Awake(){
	
	}

	// Use this for initialization
	void Start () {
		// The Light must sit on this same object.
		torchLight = GetComponent<Light>();
		

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	



	
	public void OverloadOn()
	{
		torchLight.spotAngle = overloadSpotAngle;
		torchLight.intensity = overloadIntensity;
		torchLight.range = overloadRange;
	}
	
	public void OverloadOff()
	{
		torchLight.spotAngle = regularSpotAngle;
		torchLight.intensity = regularIntensity;
		torchLight.range = regularRange;
	}
	
	/// <summary>
	/// Run as a coroutine. Overload lasts 4 seconds, and during that time GetOverloadStatus reports
	/// true to callers.
	/// </summary>
	public IEnumerator OverLoadTime() {
		OverloadOn();
		Debug.Log("LightOn");
		overloadIsOn = true;
		yield return new WaitForSeconds(4.0F);
		overloadIsOn = false;
		OverloadOff();
		Debug.Log("LightOff");
	}
	
	//method to inform other classes if this is active or not 
	public bool GetOverloadStatus()
	{
		return overloadIsOn;	
	}

}
