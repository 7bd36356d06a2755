/*
 * Spawns copies of the discus prefab one at a time from a coroutine. Each copy is tagged as a
 * normal enemy, given its health and added to roundCode.enemiesOnScreen.
 */
using System.Collections;
using UnityEngine;

public class DiscusSpawnerCode : MonoBehaviour
{
	private string objectTag = "normal enemy";

	public GameObject discus;

	public void spawnDiscus(int amount, float speed, float health)
	{
		StartCoroutine(waitFunction(amount, speed, health));
	}

	private IEnumerator waitFunction(int amount, float speed, float health)
	{
		for (int i = 0; i < amount; i++)
		{
			// speed is the delay in seconds between spawns, so a larger value spawns more slowly.
			yield return new WaitForSeconds(speed);
			GameObject newEnemy = Instantiate(discus);
			moving movingComponent = newEnemy.GetComponent<moving>();
			newEnemy.tag = objectTag;
			if (movingComponent != null)
			{
				movingComponent.isInstantiated = true;
				movingComponent.health = health;
			}
			roundCode.enemiesOnScreen.Add(newEnemy);
		}
	}
}
