/*
 * Lets the player mark each of two corpses by pressing E within 3.5 units. The unmarked corpse is
 * replaced by a Markedcorpse copy at the same position and rotation and then hidden, and markednum
 * is set to that corpse's number for loadmenufromanywhere to read. Each SummonBody flag stops its
 * corpse from being marked twice.
 */
using UnityEngine;

public class markcorpses : MonoBehaviour
{
	public GameObject Unmarkedcorpse;

	public GameObject Unmarkedcorpse2;

	public GameObject Markedcorpse;

	public int markednum;

	public bool SummonBody;

	public bool SummonBody2;

	public AudioClip Screamer;

	private void Start()
	{
	}

	private void Update()
	{
		// Distances are still measured after a corpse is hidden, since its transform stays valid.
		float distance1 = Vector3.Distance(this.Unmarkedcorpse.transform.position, base.transform.position);
		float distance2 = Vector3.Distance(this.Unmarkedcorpse2.transform.position, base.transform.position);
		if (distance1 <= 3.5f && Input.GetKeyDown("e") && !this.SummonBody)
		{
			UnityEngine.Object.Instantiate(this.Markedcorpse, this.Unmarkedcorpse.transform.position, this.Unmarkedcorpse.transform.rotation);
			this.Unmarkedcorpse.SetActive(false);
			this.markednum = 1;
			this.SummonBody = true;
			// The scream starts only when this AudioSource is idle, so marking a corpse during
			// playback stays silent.
			if (!base.audio.isPlaying)
			{
				base.audio.PlayOneShot(this.Screamer);
			}
		}
		if (distance2 <= 3.5f && Input.GetKeyDown("e") && !this.SummonBody2)
		{
			UnityEngine.Object.Instantiate(this.Markedcorpse, this.Unmarkedcorpse2.transform.position, this.Unmarkedcorpse2.transform.rotation);
			this.Unmarkedcorpse2.SetActive(false);
			this.markednum = 2;
			this.SummonBody2 = true;
			if (!base.audio.isPlaying)
			{
				base.audio.PlayOneShot(this.Screamer);
			}
		}
	}
}
