/*
 * Start adds this game's counts to the lifetime totals once, using the counts as they stand when
 * it runs. Update then shows the per-game counts every frame.
 */
using TMPro;
using UnityEngine;

public class textUpdateScript : MonoBehaviour
{
    public TextMeshProUGUI gameKillCount;
    public TextMeshProUGUI gameUpgradeCount;
    public TextMeshProUGUI towersPlacedCount;

    // updates all text at a constant rate
    void Update()
    {
        gameKillCount.text = "Total kills in this game: " + StaticVariables.killCount;
        gameUpgradeCount.text = "Total upgrades: " + StaticVariables.towersUpgraded;
        towersPlacedCount.text = "Total towers placed: " + StaticVariables.towersPlaced;
    }

    // keeps the stored variables up to date
    private void Start(){
        StaticVariables.TotalKillCount = StaticVariables.TotalKillCount + StaticVariables.killCount;
        StaticVariables.totalTowersUpgraded = StaticVariables.totalTowersUpgraded + StaticVariables.towersUpgraded;
        StaticVariables.totalTowersPlaced = StaticVariables.totalTowersPlaced + StaticVariables.towersPlaced;
    }
}
