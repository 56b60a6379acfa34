using System;
using UnityEngine;

public class spawnenemy : MonoBehaviour
{
	public GameObject demongirl;

	public Transform spawnpoint;

	private void Start()
	{
	}

	private void Update()
	{
		// This runs every frame, so a new demongirl spawns each frame.
		UnityEngine.Object.Instantiate(this.demongirl, this.spawnpoint.position, this.spawnpoint.rotation);
	}
}
