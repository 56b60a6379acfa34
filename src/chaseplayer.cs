/*
 * Moves this object straight toward the object tagged Player at NoveSpeed units per second,
 * without turning, and stops once within 5 units; Start finds the target once.
 */
using UnityEngine;

public class chaseplayer : MonoBehaviour
{
	public GameObject Target;

	public float NoveSpeed = 7f;

	public float RotationSpeed = 8f;

	private void Start()
	{
		this.Target = GameObject.FindGameObjectWithTag("Player");
	}

	private void Update()
	{
		float distance = Vector3.Distance(this.Target.transform.position, base.transform.position);
		if (distance > 5f)
		{
			Vector3 forward = this.Target.transform.position - base.transform.position;
			forward.Normalize();
			float step = this.NoveSpeed * Time.deltaTime;
			base.transform.position += forward * step;
		}
	}
}
