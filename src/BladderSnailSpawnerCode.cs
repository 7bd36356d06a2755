/*
 * Spawns copies of the bladderSnail prefab one at a time from a coroutine. Each copy is tagged as
 * a shell type enemy, given its health and added to roundCode.enemiesOnScreen.
 */
using System.Collections;
using UnityEngine;

public class BladderSnailSpawnerCode : MonoBehaviour
{
	private string objectTag = "shell type";

	public GameObject bladderSnail;

	public void spawnBladderSnail(int amount, float speed, float health)
	{
		StartCoroutine(waitFunction(amount, speed, health));
	}

	private IEnumerator waitFunction(int amount, float speed, float health)
	{
		for (int i = 0; i < amount; i++)
		{
			yield return new WaitForSeconds(speed);
			GameObject newEnemy = Instantiate(bladderSnail);
			moving movingComponent = newEnemy.GetComponent<moving>();
			newEnemy.tag = objectTag;
			// Without a moving component, health and isInstantiated stay as the prefab had them,
			// but the enemy is still tagged and registered.
			if (movingComponent != null)
			{
				movingComponent.isInstantiated = true;
				movingComponent.health = health;
			}
			roundCode.enemiesOnScreen.Add(newEnemy);
		}
	}
}
