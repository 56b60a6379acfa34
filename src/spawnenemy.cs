/*
 * Creates one demongirl copy at spawnpoint's position and rotation when this object starts.
 */
using UnityEngine;

public class spawnenemy : MonoBehaviour
{
	public GameObject demongirl;

	public Transform spawnpoint;

	private void Start()
	{
		UnityEngine.Object.Instantiate(this.demongirl, this.spawnpoint.position, this.spawnpoint.rotation);
	}
}
