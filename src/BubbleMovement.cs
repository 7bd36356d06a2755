using System;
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
		StartCoroutine(timer());
	}

	private void Update()
	{
		// The heading comes from the z rotation in degrees. At 90 degrees the bubble moves
		// straight up at speed units per second.
		float num = Mathf.Cos(base.transform.eulerAngles.z * ((float)Math.PI / 180f)) * speed * Time.deltaTime;
		float num2 = Mathf.Sin(base.transform.eulerAngles.z * ((float)Math.PI / 180f)) * speed * Time.deltaTime;
		base.transform.position += new Vector3(num, num2, 0f);
		// The bubble still moves one frame after the timer ends, then it is destroyed.
		if (stop)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag(tagToHit))
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// The bubble's lifetime in seconds. The stop flag it sets is acted on in Update.
	/// </summary>
	private IEnumerator timer()
	{
		yield return new WaitForSeconds(time);
		stop = true;
	}
}
