using UnityEngine;

/// <summary>
/// While enabled, walks at the Player-tagged object and faces it, and lowers the player's health
/// while the player is within reach.
/// </summary>
public class EnemyScript : MonoBehaviour
{
	public float moveSpeed = 3f;
	public float reach = 10f;
	public float damagePerSecond = 10f;
	private float playerHealth = 100f;
	private Transform player;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update()
	{
		Vector3 offset = player.position - transform.position;
		offset.y = 0;
		transform.LookAt(transform.position + offset);
		transform.position += offset.normalized * Mathf.Clamp(moveSpeed * Time.deltaTime, 0, offset.magnitude);
		
		// Health falls from 100 to 0, damagePerSecond a second, while the player is in reach.
		if (offset.magnitude < reach)
		{
			playerHealth = Mathf.Clamp(playerHealth - damagePerSecond * Time.deltaTime, 0, 100);
		}
	}

	public float GetPlayerHealth()
	{
		return playerHealth;
	}

	public void KillObject()
	{
		Destroy(gameObject);
	}
}
