/*
 * Spawns copies of the chemical prefab one at a time from a coroutine. Each copy is tagged as a
 * chemical type enemy and gets its chemical level and health through chemicalEnemyMovement before
 * it is added to roundCode.enemiesOnScreen.
 */
using System.Collections;
using UnityEngine;

public class ChemicalSpawnerCode : MonoBehaviour
{
	private string objectTag = "chemical type";

	public GameObject chemical;

	public void spawnChemical(int amount, float speed, int type, float health)
	{
		StartCoroutine(waitFunction(amount, speed, type, health));
	}

	private IEnumerator waitFunction(int amount, float speed, int type, float health)
	{
		for (int i = 0; i < amount; i++)
		{
			yield return new WaitForSeconds(speed);
			GameObject newEnemy = Instantiate(chemical);
			chemicalEnemyMovement movementComponent = newEnemy.GetComponent<chemicalEnemyMovement>();
			newEnemy.tag = objectTag;
			// Without a chemicalEnemyMovement component, the level and health keep the prefab's
			// values.
			if (movementComponent != null)
			{
				movementComponent.isInstantiated = true;
				movementComponent.chemicalLevel = type;
				movementComponent.health = health;
			}
			roundCode.enemiesOnScreen.Add(newEnemy);
		}
	}
}
