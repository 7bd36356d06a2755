/*
 * Spawns a batch of scaryDragon copies from a coroutine, one every speed seconds, tagging each
 * "chemical type" and setting isInstantiated so its movement starts. For amount 3 and speed 2,
 * copies appear about 2, 4 and 6 seconds after the call.
 */
using System.Collections;
using UnityEngine;

public class dragonSpawnerCode : MonoBehaviour
{

    public GameObject scaryDragon;
    string objectTag = "chemical type";
    public void spawnSomeDragons(int amount, float speed)
    {
        StartCoroutine(waitFunction(amount, speed));
    }

    IEnumerator waitFunction(int amount, float speed)
    {
        for (int i = 0; i < amount; i++)
        {
            yield return new WaitForSeconds(speed);
            GameObject newDragon = Instantiate(scaryDragon);
            chemicalEnemyMovement chemicalEnemyMovement = newDragon.GetComponent<chemicalEnemyMovement>();

            newDragon.tag = objectTag;

            if (chemicalEnemyMovement != null)
            {
                chemicalEnemyMovement.isInstantiated = true;
            }
        }
    }
}
