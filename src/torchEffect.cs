/*
 * Drives the intensity of this object's Light, which Start must fetch first. chargeLight adds the
 * frame's deltaTime, so calling it every frame raises intensity by about 1 per second, and
 * chargeReset sets it to 0.
 */
using UnityEngine;

public class torchEffect : MonoBehaviour
{
	private Light torchLight;

	private void Start()
	{
		this.torchLight = base.GetComponent<Light>();
	}

	public void chargeLight()
	{
		this.torchLight.intensity += Time.deltaTime;
	}

	public void chargeReset()
	{
		this.torchLight.intensity = 0f;
	}
}
