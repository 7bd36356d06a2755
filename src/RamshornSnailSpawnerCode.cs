/*
 * Spawns copies of the ramshornSnail prefab one at a time from a coroutine. Each copy is tagged as
 * a shell type enemy, given its health and added to roundCode.enemiesOnScreen.
 */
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
		for (int i = 0; i < amount; i++)
		{
			yield return new WaitForSeconds(speed);
			GameObject newEnemy = Instantiate(ramshornSnail);
			moving movingComponent = newEnemy.GetComponent<moving>();
			newEnemy.tag = objectTag;
			if (movingComponent != null)
			{
				movingComponent.isInstantiated = true;
				movingComponent.health = health;
			}
			// Every spawner adds its enemies to this same static list, whatever their tag.
			roundCode.enemiesOnScreen.Add(newEnemy);
		}
	}
}
