/*
 * Spawns copies of the amanoShrimp prefab one at a time from a coroutine. Each copy is tagged as a
 * normal enemy, given its health and added to roundCode.enemiesOnScreen.
 */
using System.Collections;
using UnityEngine;

public class AmanoShrimpSpawnerCode : MonoBehaviour
{
	private string objectTag = "normal enemy";

	public GameObject amanoShrimp;

	public void spawnAmanoShrimp(int amount, float speed, float health)
	{
		StartCoroutine(waitFunction(amount, speed, health));
	}

	private IEnumerator waitFunction(int amount, float speed, float health)
	{
		for (int i = 0; i < amount; i++)
		{
			// The wait comes before each spawn, so amount 3 with speed 1 spawns enemies at 1, 2
			// and 3 seconds.
			yield return new WaitForSeconds(speed);
			GameObject newEnemy = Instantiate(amanoShrimp);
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
