using System;
using System.Collections;
using UnityEngine;

public class RamshornSnailSpawnerCode : MonoBehaviour
{
	private string objectTag = "shell type";

	public GameObject ramshornSnail;

	public void spawnRamshornSnail(int amount, float speed, float health)
	{
		StartCoroutine(waitFunction(amount, speed, health));
	}

	private IEnumerator waitFunction(int amount, float speed, float health)
	{
		// With a speed of zero, spawns still happen at most one per frame.
		for (int i = 0; i < amount; i++)
		{
			yield return new WaitForSeconds(speed);
			GameObject gameObject = UnityEngine.Object.Instantiate(ramshornSnail);
			moving component = gameObject.GetComponent<moving>();
			gameObject.tag = objectTag;
			if (component != null)
			{
				component.isInstantiated = true;
				component.health = health;
			}
			// The snail is registered with roundCode even without a moving component.
			roundCode.enemiesOnScreen.Add(gameObject);
		}
	}
}
