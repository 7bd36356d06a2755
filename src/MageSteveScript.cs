using System;
using UnityEngine;

public class MageSteveScript : MonoBehaviour
{
	private GameObject target;

	public float rotationSpeed = 5f;

	public float spawnInterval = 0.1f;

	public float spawnTimer;

	public GameObject bubble;

	private void Update()
	{
		// The timer keeps counting with no target, so the first shot comes right after a target is
		// acquired.
		spawnTimer += Time.deltaTime;
		if (target != null)
		{
			Vector3 normalized = (target.transform.position - base.transform.position).normalized;
			float z = Mathf.Atan2(normalized.y, normalized.x) * 57.29578f;
			// The 180-degree offset points the sprite's back toward the target. The bubble's
			// rotation flips it back.
			Quaternion quaternion = Quaternion.Euler(new Vector3(0f, 0f, z + 180f));
			// This eases toward the aim rather than snapping to it; a higher rotationSpeed turns
			// faster.
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, quaternion, Time.deltaTime * rotationSpeed);
			if (spawnTimer >= spawnInterval)
			{
				spawnTimer = 0f;
				// Bubbles fire along the current, possibly still turning, rotation, not the exact
				// target direction.
				GameObject gameObject = UnityEngine.Object.Instantiate(bubble, base.transform.position, base.transform.rotation * Quaternion.Euler(0f, 0f, 180f));
				BubbleMovement bubbleMovement = gameObject.AddComponent<BubbleMovement>();
				bubbleMovement.speed = 2f;
				bubbleMovement.time = 0.8f;
				bubbleMovement.tagToHit = "normal enemy";
				gameObject.tag = "bubble";
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		// Only the first enemy to enter is locked on; later ones are ignored until it leaves.
		if (collision.CompareTag("normal enemy") && target == null)
		{
			target = collision.gameObject;
		}
	}

	private void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.gameObject == target)
		{
			target = null;
		}
	}
}
