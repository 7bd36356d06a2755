/*
 * Cursor tool that lets the player pick a tower with number keys or on-screen buttons, then click
 * a board cell to place, upgrade or sell. The object follows the mouse in world space and
 * remembers the last trigger it entered, so a click acts on whatever it overlaps. A named button
 * toggles currentTower, and a cell whose name is digits is parsed into board, column and row.
 * Placement writes both SimpleMovement.gameBoard and gameObjectGameBoard, upgrades change tower
 * script fields and add a hexagon marker, and sales refund half the coins spent and clear the
 * cell. Coins and counters are kept in static fields.
 */
using UnityEngine;

public class followCursor : MonoBehaviour
{
    /// <summary>
    /// Upgrade markers, indexed like the board, so a sale can destroy the marker on the same cell.
    /// </summary>
    private GameObject[,,] upgradeHexagonList = new GameObject[2, 25, 26];

    public GameObject upgradeHexagon;
    private GameObject objectBeingTouched;
    public GameObject upgradeTower;
    public GameObject sellTower;
    public GameObject bubbleSteveTower;

    public GameObject cannonSteveTower;

    public GameObject mortarSteveTower;

    public GameObject mageSteveTower;

    public GameObject anubiasTower;

    public GameObject almondLeafTower;

    /// <summary>
    /// Prices in coins; sale refunds and upgrade charges below are worked out from these, so
    /// changing one in the inspector changes both.
    /// </summary>
    public int bubbleStevePrice = 200;
    public int cannonStevePrice = 750;
    public int mortarStevePrice = 400;
    public int mageStevePrice = 500;
    public int anubiasPrice = 600;
    public int almondLeafPrice = 700;
    public int bubbleSteveUpgradePrice = 1000;
    public int cannonSteveUpgradePrice = 2500;

    public int anubiasUpgradePrice = 2000;


    /// <summary>
    /// Holds the object created by the current click until it is checked against the board and
    /// charged, then is cleared.
    /// </summary>
    public GameObject instantiatedObject;
    /// <summary>
    /// Static, so the selection is shared by every instance and outlives this component.
    /// </summary>
    public static GameObject currentTower;
    /// <summary>
    /// Parsed board, column and row of the last clicked cell, and the world position worked out for
    /// it; upgrades reuse xPos and yPos to place the marker.
    /// </summary>
    int boardValue;
    int x;
    int y;
    float xPos;
    float yPos;

    /// <summary>
    /// moveDistancex is the column spacing; moveDistancey is half the row step of one board,
    /// because the other board sits one moveDistancey off.
    /// </summary>
    public float moveDistancex; // Distance to move the object
    public float moveDistancey;

    /// <summary>
    /// Same shape as SimpleMovement.gameBoard: two interleaved boards of 25 columns by 26 rows,
    /// holding the object placed on each cell.
    /// </summary>
    public static GameObject[,,] gameObjectGameBoard = new GameObject[2, 25, 26];
    /// <summary>
    /// Number of almond leaf towers on the board; raised on placement and lowered on sale.
    /// </summary>
    public static int almondLeafCount = 0;

    /// <summary>
    /// Picking the tool already held clears it, so pressing the same key twice deselects.
    /// </summary>
    void ToggleTowerSelection(ref GameObject current, GameObject newTower)
    {
        if (current == newTower)
        {
            current = null;
        }
        else
        {
            current = newTower;
        }
    }
    

    void Update()
    {
        Vector3 mousePos = Input.mousePosition;
        // Setting z to the near clip distance makes ScreenToWorldPoint return a point on the near
        // plane; the object keeps its own z so it stays on its layer.
        mousePos.z = Camera.main.nearClipPlane;
        Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePos);
        transform.position = new Vector3(objectPos.x, objectPos.y, transform.position.z);

        // Cycle through the list of towers
        if (Input.GetKeyDown(KeyCode.Alpha1) && StaticVariables.coins >= bubbleStevePrice)
        {
            // Keys 1 to 6 pick a tower only when the player can afford it; keys 9 and 0 pick the
            // sell and upgrade tools at no cost.
            ToggleTowerSelection(ref currentTower, bubbleSteveTower);
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) && StaticVariables.coins >= cannonStevePrice)
        {
            ToggleTowerSelection(ref currentTower, cannonSteveTower);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3) && StaticVariables.coins >= mortarStevePrice)
        {
            ToggleTowerSelection(ref currentTower, mortarSteveTower);
        }

        if (Input.GetKeyDown(KeyCode.Alpha4) && StaticVariables.coins >= mageStevePrice)
        {
            ToggleTowerSelection(ref currentTower, mageSteveTower);
        }

        if (Input.GetKeyDown(KeyCode.Alpha5) && StaticVariables.coins >= anubiasPrice)
        {
            ToggleTowerSelection(ref currentTower, anubiasTower);
        }
        
        if (Input.GetKeyDown(KeyCode.Alpha6) && StaticVariables.coins >= almondLeafPrice)
        {
            ToggleTowerSelection(ref currentTower, almondLeafTower);
        }

       
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            ToggleTowerSelection(ref currentTower, sellTower);
        }

        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            ToggleTowerSelection(ref currentTower, upgradeTower);
        }

        // objectBeingTouched is set by trigger contacts, so a click while touching nothing is ignored.
        if (Input.GetMouseButtonDown(0) && objectBeingTouched != null)
        {
            // Button clicks toggle the same way as the keys; each tower button also needs enough
            // coins, otherwise the click matches no branch and does nothing.
            if (objectBeingTouched.name == "upgrade button")
            {
                if (currentTower == upgradeTower)
                {
                    currentTower = null;
                }
                else
                {
                    currentTower = upgradeTower;
                }
            }

            else if (objectBeingTouched.name == "sell button")
            {
                if (currentTower == sellTower)
                {
                    currentTower = null;
                }
                else
                {
                    currentTower = sellTower;
                }
            }

            else if (objectBeingTouched.name == "bubble steve button" &&
                     StaticVariables.coins >= bubbleStevePrice)
            {
                if (currentTower == bubbleSteveTower)
                {
                    currentTower = null;
                }
                else
                {
                    currentTower = bubbleSteveTower;
                }
            }

           else if (objectBeingTouched.name == "cannon steve button" &&
                    StaticVariables.coins >= cannonStevePrice)
            {
                if (currentTower == cannonSteveTower)
                {
                    currentTower = null;
                }
                else
                {
                    currentTower = cannonSteveTower;
                }
            }
      
            else if (objectBeingTouched.name == "mage steve button" &&
                     StaticVariables.coins >= mageStevePrice)
            {
                if (currentTower == mageSteveTower)
                {
                    currentTower = null;
                }
                else
                {
                    currentTower = mageSteveTower;
                }
            }
            
            else if (objectBeingTouched.name == "almond leaves button" &&
                     StaticVariables.coins >= almondLeafPrice)
            {
                if (currentTower == almondLeafTower)
                {
                    currentTower = null;
                }
                else
                {
                    currentTower = almondLeafTower;
                }
            }
            
           else if (objectBeingTouched.name == "mortar steve button" &&
                     StaticVariables.coins >= mortarStevePrice)
            {
                if (currentTower == mortarSteveTower)
                {
                    currentTower = null;
                }
                else
                {
                    currentTower = mortarSteveTower;
                }
            }
           
           else if (objectBeingTouched.name == "anubias button" &&
                    StaticVariables.coins >= anubiasPrice)
           {
               if (currentTower == anubiasTower)
               {
                   currentTower = null;
               }
               else
               {
                   currentTower = anubiasTower;
               }
           }

            else if (currentTower != null && int.TryParse(objectBeingTouched.name, out _))
            {
                // The last branch of the chain, and only for a cell's digits, so a button or tower
                // click is not read as a cell.
                boardValue = int.Parse(objectBeingTouched.name.Substring(0, 1));
                // A cell name holds a one-digit board index, a two-digit column and a two-digit
                // row: "01205" gives board 0, x 12, y 5.
                x = int.Parse(objectBeingTouched.name.Substring(1, 2));
                y = int.Parse(objectBeingTouched.name.Substring(3, 2));

                // Board 1 is shifted half a column left and one moveDistancey up from board 0, so
                // the two make a staggered grid. Example: board 0, x 12, y 4 lands at (0.18, 0.2);
                // board 1, x 11, y 5 lands at (0.18 - moveDistancex / 2, 0.2 + moveDistancey).
                if (boardValue == 0)
                {
                    xPos = 0.18f + moveDistancex * (x - 12);
                    yPos = 0.2f + 2 * moveDistancey * (y - 4);
                }

                else if (boardValue == 1)
                {
                    xPos = 0.18f - moveDistancex / 2 + moveDistancex * (x - 11);
                    yPos = 0.2f + moveDistancey + 2 * moveDistancey * (y - 5);
                }
                
                // Only tower prefabs are placed here; the upgrade and sell tools take the branches
                // below.
                if (currentTower != upgradeTower && currentTower != sellTower)
                {
                    // The count is raised only when a leaf is placed, so at most 10 are placed.
                    if (currentTower != almondLeafTower || almondLeafCount < 10)
                    {
                        // A cell already marked "tower" gets no new object; the checks after this
                        // still run, and only a fresh placement is charged.
                        if (SimpleMovement.gameBoard[boardValue,x,y] != "tower")
                        {
                            instantiatedObject =
                                Instantiate(currentTower, new Vector2(xPos, yPos), Quaternion.identity);

                            SimpleMovement.gameBoard[boardValue, x, y] = "tower";
                            gameObjectGameBoard[boardValue, x, y] = instantiatedObject;
                        }

                        // This matches only when the object was just created on this cell;
                        // clearing instantiatedObject afterwards stops a later click on that cell
                        // from matching and being charged again.
                        if (gameObjectGameBoard[boardValue,x,y] == instantiatedObject)
                        {
                            instantiatedObject = null;
                            // Each type is charged its listed price once, and towersPlaced counts
                            // every charged placement.
                            if (currentTower == bubbleSteveTower)
                            {
                                StaticVariables.coins -= bubbleStevePrice;
                            }
                            else if (currentTower == cannonSteveTower)
                            {
                                StaticVariables.coins -= cannonStevePrice;
                            }
                            else if (currentTower == mortarSteveTower)
                            {
                                StaticVariables.coins -= mortarStevePrice;
                            }
                            else if (currentTower == mageSteveTower)
                            {
                                StaticVariables.coins -= mageStevePrice;
                            }
                            else if (currentTower == anubiasTower)
                            {
                                StaticVariables.coins -= anubiasPrice;
                            }
                            else if (currentTower == almondLeafTower)
                            {
                                StaticVariables.coins -= almondLeafPrice;
                                almondLeafCount += 1;
                            }
                            
                            StaticVariables.towersPlaced++;
                        }

                        // Without shift the selection ends after one placement. With shift it
                        // stays until coins fall to the price or below: with bubbleStevePrice 200,
                        // 400 coins left keeps the bubble tower selected and 200 clears it.
                        if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
                        {
                            currentTower = null;
                        }
                        else
                        {
                            if (currentTower == bubbleSteveTower && StaticVariables.coins <= bubbleStevePrice)
                            {
                                currentTower = null;
                            }
                            else if (currentTower == cannonSteveTower && StaticVariables.coins <= cannonStevePrice)
                            {
                                currentTower = null;
                            }
                            else if (currentTower == mortarSteveTower && StaticVariables.coins <= mortarStevePrice)
                            {
                                currentTower = null;
                            }
                            else if (currentTower == mageSteveTower && StaticVariables.coins <= mageStevePrice)
                            {
                                currentTower = null;
                            }
                            else if (currentTower == anubiasTower && StaticVariables.coins <= anubiasPrice)
                            {
                                currentTower = null;
                            }
                            else if (currentTower == almondLeafTower && StaticVariables.coins <= almondLeafPrice)
                            {
                                currentTower = null;
                            }
                        }
                    }
                }

                // An empty cell is left alone by the upgrade and sell tools.
                else if (currentTower == upgradeTower && gameObjectGameBoard[boardValue, x, y] != null)
                {
                    // Prefabs are matched by their clone names, so renaming a prefab breaks
                    // upgrades and sales.
                    if (gameObjectGameBoard[boardValue, x, y].name == "bubble steve prefab(Clone)")
                    {
                        // The upgrade costs bubbleSteveUpgradePrice; with too few coins the tool
                        // is dropped instead.
                        if (StaticVariables.coins >= bubbleSteveUpgradePrice)
                        {
                            bubbleSteveScript bubbleSteveGameObject = gameObjectGameBoard[boardValue, x, y].GetComponent<bubbleSteveScript>();

                            // A tower already upgraded is skipped with no charge, and the tool
                            // stays selected.
                            if (!bubbleSteveGameObject.upgradedTower)
                            {
                                // .3 s is the upgraded rate without a mage; from then on
                                // bubbleSteveScript's mage trigger events switch between .1 and
                                // .3.
                                bubbleSteveGameObject.spawnInterval = .3f;
                                bubbleSteveGameObject.upgradedTower = true;
                            
                                if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
                                {
                                    currentTower = null;
                                }

                                StaticVariables.towersUpgraded++;
                                StaticVariables.coins -= bubbleSteveUpgradePrice;
                                // The hexagon marks the cell as upgraded and is stored in
                                // upgradeHexagonList so a sale can remove it.
                                GameObject instantiatedUpgradeHexagon =
                                    Instantiate(upgradeHexagon, new Vector2(xPos, yPos), Quaternion.identity);
                                upgradeHexagonList[boardValue, x, y] = instantiatedUpgradeHexagon;
                            }
                        }
                        else
                        {
                            // Too few coins drops the upgrade tool, so further clicks do nothing
                            // until it is picked again.
                            currentTower = null;
                        }
                    }
                    else if (gameObjectGameBoard[boardValue, x, y].name == "cannon steve prefab(Clone)")
                    {
                        if (StaticVariables.coins >= cannonSteveUpgradePrice)
                        {
                            cannonSteveScript cannonSteveGameObject = gameObjectGameBoard[boardValue, x, y].GetComponent<cannonSteveScript>();

                            if (!cannonSteveGameObject.upgradedTower)
                            {
                                // Cannon towers also get .3 s; their upgraded mage values are .2
                                // and .3.
                                cannonSteveGameObject.spawnInterval = .3f;
                                cannonSteveGameObject.upgradedTower = true;
                            
                                if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
                                {
                                    currentTower = null;
                                }

                                StaticVariables.towersUpgraded++;
                                StaticVariables.coins -= cannonSteveUpgradePrice;
                                GameObject instantiatedUpgradeHexagon =
                                    Instantiate(upgradeHexagon, new Vector2(xPos, yPos), Quaternion.identity);
                                upgradeHexagonList[boardValue, x, y] = instantiatedUpgradeHexagon;
                            }
                        }
                        else
                        {
                            currentTower = null;
                        }
                    }
                    
                    else if (gameObjectGameBoard[boardValue, x, y].name == "anubias prefab(Clone)")
                     {
                         if (StaticVariables.coins >= anubiasUpgradePrice)
                         {
                             anubiasScript anubiasGameObject = gameObjectGameBoard[boardValue, x, y].GetComponent<anubiasScript>();

                             // Anubias takes up to two upgrades, each costing anubiasUpgradePrice;
                             // upgradeAnubias is passed the next level.
                             if (anubiasGameObject.upgradeLevel < 2)
                             {
                                 anubiasGameObject.upgradeAnubias(anubiasGameObject.upgradeLevel+1);
                                
                                 if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
                                 {
                                     currentTower = null;
                                 }
                                
                                 StaticVariables.towersUpgraded++;
                                 StaticVariables.coins -= anubiasUpgradePrice;

                                 // The marker appears only when the level reads 2 after the call,
                                 // so the first upgrade adds none.
                                 if (anubiasGameObject.upgradeLevel == 2)
                                 {
                                     GameObject instantiatedUpgradeHexagon =
                                     Instantiate(upgradeHexagon, new Vector2(xPos, yPos), Quaternion.identity);
                                     upgradeHexagonList[boardValue, x, y] = instantiatedUpgradeHexagon;
                                 }
                             }
                         }
                         else
                         {
                             currentTower = null;
                         }
                     }
                }

                else if (currentTower == sellTower && gameObjectGameBoard[boardValue, x, y] != null)
                {
                    // Refunds are half the coins spent, rounded. With default prices: bubble 100
                    // plain or 600 upgraded, cannon 375 or 1625, mortar 200, mage 250.
                    if (gameObjectGameBoard[boardValue, x, y].name == "bubble steve prefab(Clone)")
                    {
                        if (gameObjectGameBoard[boardValue, x, y].GetComponent<bubbleSteveScript>().upgradedTower == false)
                        {
                            StaticVariables.coins += Mathf.RoundToInt(.5f*bubbleStevePrice);
                        }
                        else
                        {
                            StaticVariables.coins +=Mathf.RoundToInt(.5f*(bubbleStevePrice + bubbleSteveUpgradePrice));
                            Destroy(upgradeHexagonList[boardValue, x, y]);
                        }
                    }

                    else if (gameObjectGameBoard[boardValue, x, y].name == "cannon steve prefab(Clone)")
                    {
                        if (gameObjectGameBoard[boardValue, x, y].GetComponent<cannonSteveScript>().upgradedTower == false)
                        {
                            StaticVariables.coins += Mathf.RoundToInt(.5f * cannonStevePrice);
                        }
                        else
                        {
                            StaticVariables.coins += Mathf.RoundToInt(.5f * (cannonStevePrice + cannonSteveUpgradePrice));
                            Destroy(upgradeHexagonList[boardValue, x, y]);
                        }
                    }

                    else if (gameObjectGameBoard[boardValue, x, y].name == "mortar Steve Prefab(Clone)")
                    {
                        StaticVariables.coins += Mathf.RoundToInt(.5f * mortarStevePrice);
                    }

                    else if (gameObjectGameBoard[boardValue, x, y].name == "Mage Steve Prefab(Clone)")
                    {
                        StaticVariables.coins += Mathf.RoundToInt(.5f * mageStevePrice);
                    }
                    
                    else if (gameObjectGameBoard[boardValue, x, y].name == "anubias prefab(Clone)")
                    {
                        anubiasScript anubiasGameObject = gameObjectGameBoard[boardValue, x, y].GetComponent<anubiasScript>();

                        // With default prices, level 0 returns 300, level 1 returns 1300, and
                        // level 2 returns 2300 and removes the marker.
                        if (anubiasGameObject.upgradeLevel == 0)
                        {
                            StaticVariables.coins += Mathf.RoundToInt(.5f*anubiasPrice);
                            
                        }
                        
                        else if (anubiasGameObject.upgradeLevel == 1)
                        {
                            StaticVariables.coins +=Mathf.RoundToInt(.5f*(anubiasPrice + anubiasUpgradePrice));
                        }
                        
                        else if (anubiasGameObject.upgradeLevel == 2)
                        {
                            StaticVariables.coins +=Mathf.RoundToInt(.5f*(anubiasPrice + 2*anubiasUpgradePrice));
                            Destroy(upgradeHexagonList[boardValue, x, y]);
                        }
                    }
                    else if (gameObjectGameBoard[boardValue, x, y].name == "almond Leaf Prefab(Clone)")
                    {
                        // Lowering the count frees a slot under the limit of 10 leaves.
                        almondLeafCount -= 1;
                        StaticVariables.coins += Mathf.RoundToInt(.5f * almondLeafPrice);
                    }

                    // Whatever object is on the cell is destroyed and the cell is marked "EMPTY",
                    // even one whose name matched no branch above and so earned no refund.
                    Destroy(gameObjectGameBoard[boardValue, x, y]);
                    // gameObjectGameBoard keeps the reference; once Unity has destroyed the object
                    // it compares equal to null, which the null checks on upgrade and sell then
                    // see.
                    SimpleMovement.gameBoard[boardValue,x,y] = "EMPTY";
                    if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
                    {
                        currentTower = null;
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the most recent trigger is remembered; entering a second one replaces the first.
        objectBeingTouched = collision.gameObject;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving an older overlap does not clear a newer one.
        if (collision.gameObject == objectBeingTouched)
        {
            objectBeingTouched = null;
        }
    }
}
