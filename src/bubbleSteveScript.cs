/*
 * Turret that tracks enemies tagged "normal enemy" through its 2D trigger, turns toward the first
 * one still in range and fires a bubble at it on a timer. Trigger events keep targetList up to
 * date. Update shoots at the target picked on the previous frame and then picks the next one. A
 * "mageSteve" object inside the trigger shortens the firing interval and leaving restores it, with
 * other values once followCursor has marked the tower upgraded.
 */
using System.Collections.Generic;
using UnityEngine;

public class bubbleSteveScript : MonoBehaviour
{
    private GameObject target;
    public float spawnInterval = 0.7f;
    public float spawnTimer;

    public float rotationSpeed = 5f;

    public bool upgradedTower;

    public GameObject bubble;

    private void Update()
    {
        // The timer resets only on a shot, so while there is no target it keeps growing, and the
        // first shot at a new target goes out at once.
        spawnTimer += Time.deltaTime;
        // Destroyed enemies compare equal to null in Unity, so this drops them before the list is
        // read.
        targetList.RemoveAll(enemy => enemy == null);

        if (target != null)
        {
            Vector3 directionToTarget = (target.transform.position - transform.position).normalized;
            // Calculate the rotation to look at the target
            float angle = Mathf.Atan2(directionToTarget.y, directionToTarget.x) * Mathf.Rad2Deg;

            // Example: a target straight to the right gives angle 0, so the tower turns to 180
            // degrees; the extra 180 on the spawn rotation brings the bubble back to 0, facing the
            // target.
            Quaternion rotation =
                Quaternion.Euler(new Vector3(0f, 0f, angle + 180f)); // Adjust angle for 2D top-down view
            // With t = deltaTime * rotationSpeed, at 60 frames a second and speed 5 each frame
            // closes about 8% of the remaining turn.
            transform.rotation =
                Quaternion.Slerp(transform.rotation, rotation,
                    Time.deltaTime * rotationSpeed); // Adjust rotation speed as needed

            if (spawnTimer >= spawnInterval)
            {
                spawnTimer = 0f;
                GameObject newObject =
                    Instantiate(bubble, transform.position, transform.rotation * Quaternion.Euler(0f, 0f, 180f));

                BubbleMovement BMcomponent = newObject.AddComponent<BubbleMovement>();
                BMcomponent.speed = 2f;
                BMcomponent.time = .5f;
                BMcomponent.tagToHit = "normal enemy";
                newObject.tag = "bubble";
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
        if (collision.CompareTag("normal enemy"))
        {
            targetList.Add(collision.gameObject);
        }

        if (collision.CompareTag("mageSteve"))
        {
            if (!upgradedTower)
            {
                // With a mage in range an unupgraded tower fires every .5 s instead of .7, and an
                // upgraded one every .1 s instead of .3.
                spawnInterval = .5f;
            }
            else if (upgradedTower)
            {
                spawnInterval = .1f;
            }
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
            if (!upgradedTower)
            {
                spawnInterval = .7f;
            }
            else if (upgradedTower)
            {
                spawnInterval = .3f;
            }
        }
    }

    private List<GameObject> targetList = new List<GameObject>();
}
