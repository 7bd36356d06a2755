/*
 * spawnSomeSuperDragons starts a coroutine that waits speed seconds before each of amount
 * instantiations, so even the first dragon appears after one delay. Each instance is tagged "shell
 * type". If it has a moving component, isInstantiated is set straight away, before that
 * component's Start runs, so moving.Start sees it and begins pathfinding. An amount of zero or
 * less spawns nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class superDragonSpawnerCode : MonoBehaviour
{
    public GameObject superDragon;
    private string objectTag = "shell type";

    // spawns n amount of super dragons in iteration "waitFunction" with 
    // a delay of speed
    public void spawnSomeSuperDragons(int amount, float speed){
        StartCoroutine(waitFunction(amount, speed));
    }

    IEnumerator waitFunction(int amount, float speed){
        for (int i = 0; i < amount; i++) {
            yield return new WaitForSeconds(speed);

            GameObject superDragonInstance = Instantiate(superDragon);

            moving movingComponent = superDragonInstance.GetComponent<moving>();
            superDragonInstance.tag = objectTag;

            if (movingComponent != null) {
                movingComponent.isInstantiated = true;
            }
            
        }
    }
}
