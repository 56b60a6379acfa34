/*
 * Plays collisionSound once on this object's AudioSource whenever a collider tagged Player enters
 * its trigger.
 */
using UnityEngine;

public class playSoundCollision : MonoBehaviour
{
	public AudioClip collisionSound;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider playerCollision)
	{
		if (playerCollision.tag == "Player")
		{
			base.audio.PlayOneShot(this.collisionSound);
			print("play pickup sound");
		}
	}
}
