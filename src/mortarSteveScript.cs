/*
 * Mortar tower that lobs cannonballs at the first enemy in range tagged "normal enemy" or "shell
 * type". Trigger events fill targetList, and Update fires at the target chosen on the previous
 * frame. The launch angle comes from the flat-ground range formula R = v² sin(2θ) / g, using only
 * the horizontal gap. A "mageSteve" in range lowers the interval to .5 s, and the upgradedTower
 * flag is not read here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class mortarSteveScript : MonoBehaviour
{
    private GameObject target;
    public float spawnInterval = .7f;
    public float spawnTimer;

    public GameObject cannonballPrefab;

    public float initialVelocity = 10f; // Initial velocity of the projectile

    public float accelerationDueToGravity = 9.81f;

    public bool upgradedTower;

    void Update()
    {
        // The timer resets only on a shot, so after an idle spell the first shot at a new target
        // is immediate.
        spawnTimer += Time.deltaTime;
        targetList.RemoveAll(enemy => enemy == null);

        if (target != null)
        {
            if (spawnTimer >= spawnInterval)
            {
                float deltaX = target.transform.position.x - transform.position.x;

                // The range formula solved for θ gives two angles that reach the same x, and the
                // larger one is the steep lob. Example: deltaX 5, g 9.81 and v 10 give asin(.4905)
                // ≈ 29.37°, so 14.69° or 75.31°, and 75.31° is fired. For deltaX -5 the pick is
                // 104.69°, leaning left.
                float angle1 = Mathf.Asin((deltaX * accelerationDueToGravity) /
                                          (initialVelocity * initialVelocity)) * Mathf.Rad2Deg;
                angle1 /= 2;
                float angle2 = (180 - Mathf.Asin((deltaX * accelerationDueToGravity) /
                                                 (initialVelocity * initialVelocity)) * Mathf.Rad2Deg);
                angle2 /= 2;

                float angle = Mathf.Max(angle1, angle2); //choose solution that represents it being fired upwards

                CannonballCode cannonball = Instantiate(cannonballPrefab, transform.position, Quaternion.identity).GetComponent<CannonballCode>();
                cannonball.Launch(angle, initialVelocity, transform);
                spawnTimer = 0f;
                
            }
        }

        if (targetList.Count > 0)
        {
            // Choose the first enemy in the list as the target
            target = targetList[0];
        }
        else
        {
            // No enemies in the list, so set the target to null
            target = null;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("normal enemy") || collision.CompareTag("shell type"))
        {
            targetList.Add(collision.gameObject);
        }

        if (collision.CompareTag("mageSteve"))
        {
            // The mage rate is the same for upgraded and unupgraded mortars, and leaving restores
            // .7 s.
            spawnInterval = 0.5f;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        try
        {
            targetList.Remove(collision.gameObject);
        }
        catch (System.Exception)
        {
        }

        if (collision.CompareTag("mageSteve"))
        {
            spawnInterval = .7f;
        }
    }

    private List<GameObject> targetList = new List<GameObject>();
}
