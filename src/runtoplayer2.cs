/*
 * Single-enemy counterpart of RUntowardsscreamerscript. While farther than 10 units from Iwazaru2,
 * it walks this enemy toward it at MoveSpeed with the walk animation. On arrival it disables
 * runtoplayer2 on Wangel2 and enables Wangel2's EnemyScript. sumunadds2 enables this script when
 * the player comes near Iwazaru2.
 */
using UnityEngine;

public class runtoplayer2 : MonoBehaviour
{
	public GameObject Iwazaru2;

	public sumunadds2 Iwazaruw;

	public EnemyScript Chasepla;

	public runtoplayer2 Asd;

	public float MoveSpeed = 10f;

	public float NoveSpeed = 7f;

	public float RotationSpeed = 8f;

	private void Start()
	{
		this.Iwazaruw = GameObject.Find("Iwazaru2").GetComponent<sumunadds2>();
		this.Chasepla = GameObject.Find("Wangel2").GetComponent<EnemyScript>();
		this.Asd = GameObject.Find("Wangel2").GetComponent<runtoplayer2>();
	}

	private void Update()
	{
		float distance = Vector3.Distance(this.Iwazaru2.transform.position, base.transform.position);
		if (distance > 10f)
		{
			base.animation.Play("shotman_walk");
			Vector3 forward = this.Iwazaru2.transform.position - base.transform.position;
			forward.Normalize();
			float step = this.MoveSpeed * Time.deltaTime;
			base.transform.position += forward * step;
			return;
		}
		if (distance <= 10f)
		{
			this.Asd.enabled = false;
			this.Chasepla.enabled = true;
		}
	}
}
