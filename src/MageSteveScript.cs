/*
 * Locks onto the first normal enemy to enter its trigger and turns toward it. While that target
 * exists, it fires bubble projectiles at a fixed interval. The target is dropped when it leaves
 * the trigger.
 */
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
		// The timer keeps counting while there is no target, so the first bubble fires as soon as
		// one is acquired.
		spawnTimer += Time.deltaTime;
		if (target != null)
		{
			Vector3 directionToTarget = (target.transform.position - transform.position).normalized;
			float angle = Mathf.Atan2(directionToTarget.y, directionToTarget.x) * Mathf.Rad2Deg;
			// The extra 180 degrees faces the object's -x side toward the target, and each bubble
			// is turned back by 180 so that its +x heading points the same way.
			Quaternion rotation = Quaternion.Euler(new Vector3(0f, 0f, angle + 180f));
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSpeed);
			if (spawnTimer >= spawnInterval)
			{
				spawnTimer = 0f;
				GameObject newObject = Instantiate(bubble, transform.position, transform.rotation * Quaternion.Euler(0f, 0f, 180f));
				// The component is set up here, before its Start runs, so the 0.8 second lifetime
				// takes effect.
				BubbleMovement bubbleMovement = newObject.AddComponent<BubbleMovement>();
				bubbleMovement.speed = 2f;
				bubbleMovement.time = 0.8f;
				bubbleMovement.tagToHit = "normal enemy";
				newObject.tag = "bubble";
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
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
