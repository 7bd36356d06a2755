/*
 * Each frame, moves the marker to y −4.21 at an x chosen by the exact, case-sensitive name of
 * followCursor.currentTower. The six tower buttons sit 1.37 apart, from −8.12 to −1.27, and the
 * sell and upgrade buttons are on the right.
 */
using UnityEngine;

public class whosActivatedScript : MonoBehaviour
{
    // moves the marker to the button of the currently selected tower
    // or off screen when nothing is selected
    void Update()
    {
        if (followCursor.currentTower == null) {
            // With nothing selected, the marker is parked at x −15.
            transform.position = new Vector2(-15, -4.21f);
        }

        // A selected object whose name matches none of the checks leaves the marker where it was
        // on the last frame.
        if (followCursor.currentTower != null) {
            if (followCursor.currentTower.name == "bubble steve prefab") {
                transform.position = new Vector2(-8.12f, -4.21f);
            }
        
            if (followCursor.currentTower.name == "cannon steve prefab") {
                transform.position = new Vector2(-6.75f, -4.21f);
            }

            if (followCursor.currentTower.name == "mortar Steve Prefab") {
                transform.position = new Vector2(-5.38f, -4.21f);
            }

            if (followCursor.currentTower.name == "Mage Steve Prefab") {
                transform.position = new Vector2(-4.01f, -4.21f);
            }
        }

        if (followCursor.currentTower != null) {
            if (followCursor.currentTower.name == "anubias prefab") {
            transform.position = new Vector2(-2.64f, -4.21f);
            }
        }

        if (followCursor.currentTower != null) {
            if (followCursor.currentTower.name == "almond Leaf Prefab") {
                transform.position = new Vector2(-1.27f, -4.21f);
            }
        }

        if (followCursor.currentTower != null) {
            if (followCursor.currentTower.name == "sell button") {
                transform.position = new Vector2(6.77f, -4.21f);
            }
        }

        if (followCursor.currentTower != null) {
            if (followCursor.currentTower.name == "upgrade button") {
                transform.position = new Vector2(8.14f, -4.21f);
            }
        }
    }
}
