using System;
using UnityEngine;

public class throwItem : MonoBehaviour
{
	public GameObject DeoderantPrefab;

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(1))
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.DeoderantPrefab, base.transform.position, base.transform.rotation) as GameObject;
			// This force is small and in world +Z, not along the thrower's facing.
			gameObject.rigidbody.AddForce(0f, 0f, 1f);
		}
	}
}
