using System.Collections;
using UnityEngine;

/// <summary>
/// Damages chemical enemies inside its trigger every tickInterval, and upgrades itself at 25 and 50
/// kills.
/// </summary>
public class anubiasScript : MonoBehaviour
{
    public int upgradeLevel; //declaring variables

    public float damagePerSecond = 100f;
    public float tickInterval = 0.5f;
    public int killCount;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("chemical type"))  //check if tag type is chemical type
        {
            chemicalEnemyMovement enemy = other.GetComponent<chemicalEnemyMovement>(); //reference this chemical enemy movement script
            if (enemy != null)
            {
                // Each trigger entry starts its own coroutine, which runs until the enemy is gone
                // or out of range.
                StartCoroutine(DamageOverTime(enemy));  //start damage coroutine
            }
        }
    }

    IEnumerator DamageOverTime(chemicalEnemyMovement enemy)
    {
        while (enemy != null && enemy.IsInRange(transform.position)) //loop while enemy not null and the enemy is in range of the tower
        {
            // At the defaults each tick deals 100 * 0.5 = 50; after one upgrade it deals 550 * 0.5
            // = 275.
            enemy.TakeDamage(damagePerSecond * tickInterval); //take damage per tick, damage per second scaled by the tick interval
            if (enemy.health <= 0f) //check if enemy health is 0 or less
            {
                enemy.die(); //kill the enemy
                killCount++; //add 1 to kill count
            }
            yield return new WaitForSeconds(tickInterval); //wait by the tick interval
        }
    }

    public void upgradeAnubias(int level) //upgrade anubias tower
    {
        // Each call adds 450 per second whatever level is passed, and level is only stored. Over
        // two calls damage goes 100, 550, 1000.
        if (upgradeLevel < 2)
        {
            damagePerSecond += 450f; //upgrade damage according to level

            upgradeLevel = level;

            if (GetComponent<SpriteRenderer>() != null)
            {
                Vector3 newScale = transform.localScale;
                newScale.x += 0.03104915f;
                newScale.y += 0.018867625f;
                transform.localScale = newScale;
            } //scale according to new level

            BoxCollider2D boxCollider = GetComponent<BoxCollider2D>();
            if (boxCollider != null)
            {
                // The size is the new scale plus 4 in the collider's local units. From scale (1,
                // 1), one upgrade gives about (1.031, 1.019) and a size of (5.031, 5.019).
                Vector2 newColliderSize = new Vector2(transform.localScale.x + 4, 
                                                  transform.localScale.y + 4);
                boxCollider.size = newColliderSize;
                //update collider size
            }
        }
        
    }

    void Update()
    {
        // 50 is tested first, so a tower past 50 kills goes straight to level 2.
        if(killCount >= 50)
        {
            if(upgradeLevel < 2) //upgrade anubias tower according to how many enemies are killed
            {
                upgradeAnubias(2);
            }
        }
        else if(killCount >= 25)
        {
            if (upgradeLevel < 1)
            {
                upgradeAnubias(1);
            }
        }
    }

}
