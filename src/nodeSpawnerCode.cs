/*
 * Start spawns 550 copies of the node prefab: two layers (map 0 and 1), each 25 columns by 11
 * rows. Layer 1 is shifted half a column left and one moveDistancey up, using the same formulas
 * the moving class applies to path coordinates. Each node is named by its layer digit, then a
 * two-digit column and a two-digit row. For example, map 1, i 7, j 10 gives "10710".
 */
using UnityEngine;

public class nodeSpawnerCode : MonoBehaviour
{
    // creates nodes on the map for pathfinding and stores them for reference
    public GameObject node;
    public float moveDistancex = 0.72f;
    public float moveDistancey = 0.375f;

    public float xPos;
    public float yPos;
    private string x;
    private string y;
    // Start is called before the first frame update
    void Start(){
        for (int map = 0; map < 2; map++) {
            for (int i = 0; i < 25; i++) {
                for (int j = 0; j < 11; j++) {
                    if (map == 0) {
                        // For example, map 0 with i 12 and j 4 lands at (0.18, 0.2).
                        xPos = 0.18f + moveDistancex * (i - 12);
                        yPos = 0.2f + 2 * moveDistancey * (j - 4);
                    }
                    else if (map == 1) {
                        xPos = 0.18f - moveDistancex/2 + moveDistancex * (i - 11);
                        yPos = 0.2f + moveDistancey + 2 * moveDistancey * (j - 5);
                    }
                    GameObject nodePink = Instantiate(node, new Vector2(xPos, yPos), Quaternion.identity);
                    if (i < 10) {
                        x = "0" + i;
                    }
                    else {
                        x = "" + i;
                    }

                    if (j < 10) {
                        y = "0" + j;
                    }
                    else {
                        y = "" + j;
                    }

                    nodePink.name = map + x + y;
                }
            }
        }
    }
}
