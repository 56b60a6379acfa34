/*
 * Walks this enemy straight toward the Iwazaru object while playing its walk animation, then hands
 * it over to chasing. While farther than 10 units it moves along the normalized offset at
 * MoveSpeed and does not turn. Once within 10 units it disables this script on Wangel, Wangel1 and
 * Wangel2 and enables the EnemyScript on each, so the first of the three to arrive switches all
 * three.
 */
using UnityEngine;

public class RUntowardsscreamerscript : MonoBehaviour
{
	public GameObject Iwazaru;

	public summonaddstosscreamer IwazaruZ;

	public EnemyScript Chasepla;

	public EnemyScript Chasepla1;

	public EnemyScript Chasepla2;

	public RUntowardsscreamerscript Asd;

	public RUntowardsscreamerscript Asd1;

	public RUntowardsscreamerscript Asd2;

	public float MoveSpeed = 10f;

	public float NoveSpeed = 7f;

	public float RotationSpeed = 8f;

	private void Start()
	{
		// Lookups use exact object names. If any of the four objects is absent, Find returns null
		// and the GetComponent call on it throws.
		this.IwazaruZ = GameObject.Find("Iwazaru").GetComponent<summonaddstosscreamer>();
		this.Chasepla = GameObject.Find("Wangel").GetComponent<EnemyScript>();
		this.Chasepla1 = GameObject.Find("Wangel1").GetComponent<EnemyScript>();
		this.Chasepla2 = GameObject.Find("Wangel2").GetComponent<EnemyScript>();
		this.Asd = GameObject.Find("Wangel").GetComponent<RUntowardsscreamerscript>();
		this.Asd1 = GameObject.Find("Wangel1").GetComponent<RUntowardsscreamerscript>();
		this.Asd2 = GameObject.Find("Wangel2").GetComponent<RUntowardsscreamerscript>();
	}

	private void Update()
	{
		float distance = Vector3.Distance(this.Iwazaru.transform.position, base.transform.position);
		if (distance > 10f)
		{
			base.animation.Play("shotman_walk");
			Vector3 forward = this.Iwazaru.transform.position - base.transform.position;
			forward.Normalize();
			// The step is per frame: at 60 fps it is 10 × 1/60 ≈ 0.17 units, which keeps the speed
			// in units per second independent of frame rate.
			float step = this.MoveSpeed * Time.deltaTime;
			base.transform.position += forward * step;
			return;
		}
		if (distance <= 10f)
		{
			this.Asd.enabled = false;
			this.Asd1.enabled = false;
			this.Asd2.enabled = false;
			this.Chasepla.enabled = true;
			this.Chasepla1.enabled = true;
			this.Chasepla2.enabled = true;
		}
	}
}
