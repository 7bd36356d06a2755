/*
 * storeData saves the three lifetime totals to PlayerPrefs under fixed keys and then quits. Start
 * loads them, defaulting to 0, only on the first run per application session, guarded by the
 * static gameStarted. Reloading the scene therefore cannot overwrite totals that textUpdateScript
 * has already added to.
 */
using UnityEngine;

public class storeDataScript : MonoBehaviour
{
    public static bool gameStarted;

    // stores the data as PlayerPrefs and quits the app
    public void storeData(){
        PlayerPrefs.SetInt("killCount", StaticVariables.TotalKillCount);
        PlayerPrefs.SetInt("upgradeCount", StaticVariables.totalTowersUpgraded);
        PlayerPrefs.SetInt("towersPlaced", StaticVariables.totalTowersPlaced);
        Application.Quit();
    }

    private void Start(){
        if (!gameStarted) {
            // sets the new totals to static variables
            int killCount = PlayerPrefs.GetInt("killCount", 0);
            int upgradeCount = PlayerPrefs.GetInt("upgradeCount", 0);
            int towersPlacedCount = PlayerPrefs.GetInt("towersPlaced", 0);

            StaticVariables.TotalKillCount = killCount;
            StaticVariables.totalTowersUpgraded = upgradeCount;
            StaticVariables.totalTowersPlaced = towersPlacedCount;

            gameStarted = true;
        }
    }
}
