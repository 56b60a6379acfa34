/*
 * Iwazaru2's scream trigger. Start finds the player and Wangel2's runtoplayer2. Iwazaru2 idles
 * while the player is farther than 10 units; in range it plays the scream animation and enables
 * runtoplayer2 on every frame, which starts Wangel2 walking here.
 */
using UnityEngine;

public class sumunadds2 : MonoBehaviour
{
	public GameObject Target;

	public AudioClip scream;

	public runtoplayer2 Asd;

	private bool screamed;

	private void Start()
	{
		this.Target = GameObject.FindGameObjectWithTag("Player");
		this.Asd = GameObject.Find("Wangel2").GetComponent<runtoplayer2>();
	}

	private void Update()
	{
		float distance = Vector3.Distance(this.Target.transform.position, base.transform.position);
		if (distance > 10f)
		{
			base.animation.Play("Iwazaru_idle");
		}
		// The scream plays once, on the first frame in range.
		if (distance <= 10f)
		{
			base.animation.Stop("Iwazaru_idle");
			base.animation.Play("Iwazaru_scream");
			if (!this.screamed)
			{
				base.audio.PlayOneShot(this.scream);
				this.screamed = true;
			}
			this.Asd.enabled = true;
		}
	}
}
