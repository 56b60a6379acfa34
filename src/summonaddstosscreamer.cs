/*
 * Makes Iwazaru scream once Target is within 10 units. In range it switches to the scream
 * animation and restarts the scream clip whenever the AudioSource is idle. On the first frame in
 * range it spawns one Wangel at (209, 1, 350), and it deactivates its own object after 3.5 seconds
 * spent in range.
 */
using UnityEngine;

public class summonaddstosscreamer : MonoBehaviour
{
	public GameObject Target;

	public AudioClip scream;

	public bool Summonadds;

	private float ScreamTimer;

	public GameObject Wangel;

	private void Start()
	{
	}

	private void Update()
	{
		float distance = Vector3.Distance(this.Target.transform.position, base.transform.position);
		if (distance > 10f)
		{
			base.animation.Play("Iwazaru_idle");
		}
		if (distance <= 10f)
		{
			base.animation.Stop("Iwazaru_idle");
			base.animation.Play("Iwazaru_scream");
			if (!base.audio.isPlaying)
			{
				base.audio.clip = this.scream;
				base.audio.Play();
			}
			// Only frames in range add to the timer, and leaving range does not reset it.
			this.ScreamTimer += 1f * Time.deltaTime;
			if (!this.Summonadds)
			{
				UnityEngine.Object.Instantiate(this.Wangel, new Vector3(209f, 1f, 350f), Quaternion.identity);
				this.Summonadds = true;
			}
			if (this.ScreamTimer > 3.5f)
			{
				base.gameObject.SetActive(false);
			}
		}
	}
}
