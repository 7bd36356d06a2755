/*
 * Moves a projectile along its own z rotation each frame and destroys it after a lifetime or when
 * it touches an object tagged tagToHit.
 */
using System.Collections;
using UnityEngine;

public class BubbleMovement : MonoBehaviour
{
	private bool stop;

	public float speed = 0.1f;

	public float time = 0.5f;

	public string tagToHit;

	private void Start()
	{
		// time is read only when this timer starts, so it must be set before Start runs, as
		// MageSteveScript does right after AddComponent.
		StartCoroutine(timer());
	}

	private void Update()
	{
		float xStep = Mathf.Cos(transform.eulerAngles.z * Mathf.Deg2Rad) * speed * Time.deltaTime;
		float yStep = Mathf.Sin(transform.eulerAngles.z * Mathf.Deg2Rad) * speed * Time.deltaTime;
		transform.position += new Vector3(xStep, yStep, 0f);
		if (stop)
		{
			Destroy(gameObject);
		}
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag(tagToHit))
		{
			Destroy(gameObject);
		}
	}

	private IEnumerator timer()
	{
		yield return new WaitForSeconds(time);
		stop = true;
	}
}
