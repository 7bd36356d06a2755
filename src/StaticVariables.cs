/*
 * Holds game-wide counters as static fields that other scripts and scenes read and change, shows
 * coins, health and round in three labels every frame, and switches scenes once health is zero or
 * below. Start calls the reset, so each time this component starts, the run counters, the
 * followCursor and roundCode fields it touches, and every board cell it loops over return to
 * starting values.
 */
using UnityEngine;
using TMPro;

public class StaticVariables : MonoBehaviour
{
    //put tons of static variables here that need to be accessible by multiple scenes / scripts

    public static int coins = 500000;
    public static int health = 100;
    public static int round = 0;

    public static int killCount = 0;
    /// <summary>
    /// The Total counters are left out of the reset, so they keep their counts across runs.
    /// </summary>
    public static int TotalKillCount = 0;

    public static int towersPlaced = 0;
    public static int totalTowersPlaced = 0;

    public static int towersUpgraded = 0;
    public static int totalTowersUpgraded = 0;

    public TextMeshProUGUI coinsText;
    public TextMeshProUGUI healthText;
    public TextMeshProUGUI roundText;

    void Start()
    {
        resetAllStaticVariables();
    }

    void Update()
    {
        coinsText.text = "Coins: " + coins;
        healthText.text = "Health: " + health;
        roundText.text = "Round: " + round;

        if(health <= 0)
        {
            UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(1);
            UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        }
    }

    public void resetAllStaticVariables()
    {
        // This overwrites the 500000 initializer, so each run begins with 500 coins.
        coins = 500;
        health = 100;
        round = 0;
        killCount = 0;
        towersPlaced = 0;
        towersUpgraded = 0;

        followCursor.almondLeafCount = 0;

        followCursor.currentTower = null;
        System.Array.Clear(followCursor.gameObjectGameBoard, 0, followCursor.gameObjectGameBoard.Length);

        roundCode.enemiesOnScreen.Clear();



        for (int plane = 0; plane < 2; plane++)
        {
            for (int x = 0; x < 25; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    SimpleMovement.gameBoard[plane, x, y] = "EMPTY";
                }
            }
        }
    }
}
