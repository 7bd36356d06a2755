/*
 * Spawns copies of the cherryShrimp prefab one at a time from a coroutine. Each copy is tagged as
 * a normal enemy, given its health and added to roundCode.enemiesOnScreen.
 */
using System.Collections;
using UnityEngine;

public class CherryShrimpSpawnerCode : MonoBehaviour
{
	private string objectTag = "normal enemy";

	public GameObject cherryShrimp;

	public void spawnCherryShrimp(int amount, float speed, float health)
	{
		StartCoroutine(waitFunction(amount, speed, health));
	}

	private IEnumerator waitFunction(int amount, float speed, float health)
	{
		for (int i = 0; i < amount; i++)
		{
			// Each call starts its own coroutine, so two overlapping calls interleave their
			// spawns.
			yield return new WaitForSeconds(speed);
			GameObject newEnemy = Instantiate(cherryShrimp);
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
