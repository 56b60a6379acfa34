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
			GameObject deoderant = UnityEngine.Object.Instantiate(this.DeoderantPrefab, base.transform.position, base.transform.rotation) as GameObject;
			// Thrown along the thrower's facing, with the force the radio is thrown with.
			deoderant.rigidbody.AddForce(base.transform.forward * 750f);
		}
	}
}
