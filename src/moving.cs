using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enemy that walks a queued grid path node by node, loses health to bubbles, and pays coins when
/// destroyed.
/// </summary>
public class moving : MonoBehaviour
{
    // speed of movement
    public float speed = 2f; 
    // change of position
    public float moveDistancex = 1f;
    public float moveDistancey = 1f;
    /// <summary>
    /// Only instances flagged true by a spawner look up a path in Start; the prefab itself stays
    /// still.
    /// </summary>
    public bool isInstantiated = false;
    public float health = 100;
    public SimpleMovement simpleMovement;
    // the rigidbody of the thing itself
    public Rigidbody2D rb;
    public float xPos;
    public float yPos;


    // where the thing is moving to
    Vector2 targetPosition; 
    // coordinates queue
    float[,] coordsQueue = new float[1248, 3];
    // monitor whether the thing is moving
    bool MOVING = false;
    // increment the queue
    int coordsQueueIndex = 0;
    float currentA;
    float currentX;
    float currentY;
    int count = 0;
    bool killCounted = false;
    /// <summary>
    /// Rows whose first entry is -1 are skipped when the queue is filled.
    /// </summary>
    public int[,] pathCoords;

    // used to input coordinates into the queue
    public void inputCoordinates(float a, float x, float y) { 
        // Entries are appended in order, so the path must be fed from start to end.
        coordsQueue[coordsQueueIndex, 0] = a;
        coordsQueue[coordsQueueIndex, 1] = x;
        coordsQueue[coordsQueueIndex, 2] = y;
        coordsQueueIndex = coordsQueueIndex + 1;
    }


    // moves on to the next coordinates in the queue
    public void executeMovement() {
        //gets used to reset the enemies movement after a cycle
        if (count < coordsQueueIndex) {
            // checks the current coordinates and lets the enemy move to it
            currentA = coordsQueue[count, 0];
            // Column 0 of the row selects which map's grid formula converts the node indices to
            // world coordinates.
            currentX = coordsQueue[count, 1];
            currentY = coordsQueue[count, 2];
            if (currentA == 0) {
                // set coords on map after a node identifier
                xPos = 0.18f + moveDistancex * (currentX - 12);
                // Same formula as nodeSpawnerCode map 0, so targets land on spawned nodes when the
                // move distances match.
                yPos = 0.2f + 2 * moveDistancey * (currentY - 4);
            }
            else if (currentA == 1) {
                // same thing as above but after a non-node identifier
                xPos = 0.18f - moveDistancex/2 + moveDistancex * (currentX - 11);
                // Map 1 grid is offset half a column left and one row up; for x=11, y=5 this gives
                // (0.18 - d/2, 0.2 + dy).
                yPos = 0.2f + moveDistancey + 2 * moveDistancey * (currentY - 5);
            }
            // assigns the target coordinates
            targetPosition = new Vector2(xPos, yPos);
            MOVING = true;
        }
        else {
            // Reaching the end of the queue means the enemy got through, costing 10 health before
            // it is removed.
            count = 0;
            coordsQueueIndex = 0;
            StaticVariables.health = StaticVariables.health - 10;
            Destroy(gameObject);
        }
    }

    void FixedUpdate(){
        // timing for a fixed time scale frame rate
        if (MOVING) {
            // take the current position and the target position 
            Vector2 currentPosition = rb.position;
            Vector2 directionVector = (targetPosition - currentPosition).normalized;

            // The 0.05 tolerance stops the body overshooting and oscillating around a target it
            // never exactly hits.
            if (Vector2.Distance(currentPosition, targetPosition) < 0.05f) {
                rb.velocity = Vector2.zero;
                MOVING = false;
                    // The index advances before the next call, so the same node is not targeted
                    // twice.
                    count++;
                    executeMovement();
            }
            else {
                rb.velocity = directionVector * speed;
            }
        }


    }

    void OnTriggerEnter2D(Collider2D collision){
        // The check is on this object's own tag, not the collider's, so objects tagged Enemy take
        // no damage here.
        if (!CompareTag("Enemy")) {
            if (collision.gameObject.CompareTag("bubble")) {
                // lessens hp
                if (gameObject.name == "Cherry Shrimp Prefab(Clone)" || gameObject.name == "Amano Shrimp Prefab(Clone)" || gameObject.name == "Discus Prefab(Clone)") {
                    // x = 1 because there are no bubblemeld leaves
                    health = health - 50 * (followCursor.almondLeafCount + 1);
                }
            }

            // Shell bubbles only hurt the two snail types, at double the normal bubble damage.
            if (collision.gameObject.CompareTag("shellTypeBubble")) {
                if (gameObject.name == "Bladder Snail Prefab(Clone)" || gameObject.name == "Ramshorn Snail Prefab(Clone)") {
                    health = health - 100 * (followCursor.almondLeafCount + 1);
                }
            }

            // Cannon bubbles hurt every type; each almond leaf adds another 50, e.g. 2 leaves
            // gives 150.
            if (collision.gameObject.CompareTag("cannonBubble")) {
                health = health - 50 * (followCursor.almondLeafCount + 1);
            }
        }

        // Checked on every trigger, but the kill is counted once, since Destroy only takes effect
        // at the end of the frame.
        if (health <= 0 && !killCounted){
            killCounted = true;
            Destroy(gameObject);
            StaticVariables.killCount = StaticVariables.killCount + 1;
        }
    }

    void Start(){
        if (isInstantiated){
            StartCoroutine(findPathAndInputCoordinates());
        }
    }

    IEnumerator findPathAndInputCoordinates() {
        // The one second wait gives the node spawner time to create the nodes before the path is
        // searched.
        yield return new WaitForSeconds(1f);
        // The path always runs from column 24 to column 0 on row 5 of map 0.
        pathCoords = simpleMovement.findPath(new int[3] {0, 24, 5}, new int[3] {0, 0, 5});
        for (int i = 0; i < pathCoords.GetLength(0); i++) {
            if (pathCoords[i, 0] != -1) {
                inputCoordinates(pathCoords[i, 0], pathCoords[i, 1], pathCoords[i, 2]);
            }
        }

        executeMovement();
    }

    void OnDestroy(){
        // Removal keeps the round spawner waiting until every enemy is gone, whether it was killed
        // or escaped.
        roundCode.enemiesOnScreen.Remove(gameObject);
        // Coins are paid on every destroy, so enemies that escape also pay out.
        if (gameObject.name == "Cherry Shrimp Prefab(Clone)") {
            StaticVariables.coins = StaticVariables.coins + 25;
        }

        if (gameObject.name == "Amano Shrimp Prefab(Clone)") {
            StaticVariables.coins = StaticVariables.coins + 50;
        }

        if (gameObject.name == "Bladder Snail Prefab(Clone)") {
            StaticVariables.coins = StaticVariables.coins + 25;
        }

        if (gameObject.name == "Ramshorn Snail Prefab(Clone)") {
            StaticVariables.coins = StaticVariables.coins + 50;
        }

        if (gameObject.name == "Discus Prefab(Clone)") {
            StaticVariables.coins = StaticVariables.coins + 350;
        }
    }
}
