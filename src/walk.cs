/*
 * Moves the object along its own axes with W, S, A and D at 5.5 units per second, and hides the
 * cursor at start. Holding LeftShift adds a second move of 5.51 per key, so running forward covers
 * 11.01 units per second. Opposite keys cancel each other and diagonal keys combine, with W plus D
 * giving about 7.8.
 */
using UnityEngine;

public class walk : MonoBehaviour
{
	public bool crouchingTiger;

	private void Start()
	{
		Screen.showCursor = false;
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.W))
		{
			base.transform.Translate(Vector3.forward * 5.5f * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.S))
		{
			base.transform.Translate(-Vector3.forward * 5.5f * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.A))
		{
			base.transform.Translate(Vector3.left * 5.5f * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.D))
		{
			base.transform.Translate(-Vector3.left * 5.5f * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.LeftShift))
		{
			if (Input.GetKey(KeyCode.W))
			{
				base.transform.Translate(Vector3.forward * 5.51f * Time.deltaTime);
			}
			if (Input.GetKey(KeyCode.S))
			{
				base.transform.Translate(-Vector3.forward * 5.51f * Time.deltaTime);
			}
			if (Input.GetKey(KeyCode.A))
			{
				base.transform.Translate(Vector3.left * 5.51f * Time.deltaTime);
			}
			if (Input.GetKey(KeyCode.D))
			{
				base.transform.Translate(-Vector3.left * 5.51f * Time.deltaTime);
			}
		}
	}
}
