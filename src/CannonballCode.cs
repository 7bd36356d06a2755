/*
 * Launches a projectile under gravity with a velocity built from an angle and a speed. Its
 * collider stays off during flight and turns on only once the ball falls back to the shooter's
 * height. The object is then destroyed a moment later.
 */
using UnityEngine;

public class CannonballCode : MonoBehaviour
{
	private Rigidbody2D rb;

	private Collider2D col;

	private Transform shooter;

	private float gravityScale = 1f;

	private bool hasActivatedCollider = false;

	private bool isLaunched = false;

	private void Awake()
	{
		rb = GetComponent<Rigidbody2D>();
		col = GetComponent<Collider2D>();
		col.enabled = false;
	}

	public void Launch(float angle, float initialSpeed, Transform shooterTransform)
	{
		shooter = shooterTransform;
		float radians = angle * Mathf.Deg2Rad;
		// Angle 0 sends the ball right at initialSpeed, and angle 90 sends it straight up.
		Vector2 velocity = new Vector2(initialSpeed * Mathf.Cos(radians), initialSpeed * Mathf.Sin(radians));
		rb.velocity = velocity;
		rb.gravityScale = gravityScale;
		isLaunched = true;
	}

	private void Update()
	{
		// If the shooter is gone, the ball removes itself, because the next check reads
		// shooter.position.
		if (isLaunched && shooter == null)
		{
			Destroy(gameObject);
			return;
		}
		// This fires only while the ball is falling and within 0.1 units above the shooter's y or
		// below it, and only once.
		if (isLaunched && !hasActivatedCollider && transform.position.y <= shooter.position.y + 0.1f && rb.velocity.y < 0f)
		{
			ActivateCollider();
		}
	}

	private void ActivateCollider()
	{
		if (col != null)
		{
			col.enabled = true;
		}
		hasActivatedCollider = true;
		// The collider is live for just 0.05 seconds before the ball is destroyed.
		Destroy(gameObject, 0.05f);
	}

	/// <summary>
	/// Start runs after Awake and keeps the collider off until ActivateCollider turns it on.
	/// </summary>
	private void Start()
	{
		col = GetComponent<Collider2D>();
		col.enabled = false;
	}
}
