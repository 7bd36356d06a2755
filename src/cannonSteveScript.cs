/*
 * Tracking turret built like the bubble tower, but it collects only enemies tagged "shell type",
 * and its shots carry the "shellTypeBubble" tag and are set to hit "shell type". Enemies join
 * targetList on trigger entry, and the first living one becomes the target at the end of each
 * Update. Shots go out every spawnInterval seconds while a target is held. A "mageSteve" in range
 * changes the interval, with separate values for upgraded towers.
 */
using System.Collections.Generic;
using UnityEngine;

public class cannonSteveScript : MonoBehaviour
{
    private GameObject target;
    public float spawnInterval = .1f;
    public float spawnTimer;

    public float rotationSpeed = 5f;

    public bool upgradedTower;

    public GameObject bubble;

    private void Update()
    {
        // The timer resets only when a shot is fired, so after an idle spell the first shot at a
        // new target is immediate.
        spawnTimer += Time.deltaTime;
        targetList.RemoveAll(enemy => enemy == null);

        if (target != null)
        {
            Vector3 directionToTarget = (target.transform.position - transform.position).normalized;
            // Calculate the rotation to look at the target
            float angle = Mathf.Atan2(directionToTarget.y, directionToTarget.x) * Mathf.Rad2Deg;

            Quaternion rotation =
                Quaternion.Euler(new Vector3(0f, 0f, angle + 180f)); // Adjust angle for 2D top-down view
            transform.rotation =
                Quaternion.Slerp(transform.rotation, rotation,
                    Time.deltaTime * rotationSpeed); // Adjust rotation speed as needed

            // Firing uses the target chosen at the end of the previous frame, so an enemy is first
            // shot one frame after it becomes first in the list.
            if (spawnTimer >= spawnInterval)
            {
                spawnTimer = 0f;
                // The tower faces away from its target, so the extra 180 degrees turns the shot
                // back toward it.
                GameObject newObject =
                    Instantiate(bubble, transform.position, transform.rotation * Quaternion.Euler(0f, 0f, 180f));

                BubbleMovement BMcomponent = newObject.AddComponent<BubbleMovement>();
                BMcomponent.speed = 2f;
                BMcomponent.time = .5f;
                BMcomponent.tagToHit = "shell type";
                newObject.tag = "shellTypeBubble";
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
        if (collision.CompareTag("shell type"))
        {
            targetList.Add(collision.gameObject);
        }

        if (collision.CompareTag("mageSteve"))
        {
            if (!upgradedTower)
            {
                // Unupgraded: .5 s with a mage, 1 s after it leaves; upgraded: .2 s with a mage,
                // .3 s after. Until a mage first leaves, the field's starting value stays in
                // effect.
                spawnInterval = .5f;
            }
            else if (upgradedTower)
            {
                spawnInterval = .2f;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        try
        {
            // List.Remove returns false when the object was never added, such as a collider with
            // another tag.
            targetList.Remove(collision.gameObject);
        }
        catch (System.Exception)
        {
        }

        if (collision.CompareTag("mageSteve"))
        {
            if (!upgradedTower)
            {
                spawnInterval = 1f;
            }
            else if (upgradedTower)
            {
                spawnInterval = .3f;
            }
        }
    }

    private List<GameObject> targetList = new List<GameObject>();
}
