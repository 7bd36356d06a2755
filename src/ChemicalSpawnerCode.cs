using System;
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
		// Same timing as the other spawners: each wait comes first, one interval apart.
		for (int i = 0; i < amount; i++)
		{
			yield return new WaitForSeconds(speed);
			GameObject gameObject = UnityEngine.Object.Instantiate(chemical);
			chemicalEnemyMovement component = gameObject.GetComponent<chemicalEnemyMovement>();
			gameObject.tag = objectTag;
			if (component != null)
			{
				component.isInstantiated = true;
				// The type argument sets chemicalLevel on the spawned chemical enemy.
				component.chemicalLevel = type;
				component.health = health;
			}
			// Registered with roundCode whether or not the movement component is present.
			roundCode.enemiesOnScreen.Add(gameObject);
		}
	}
}
