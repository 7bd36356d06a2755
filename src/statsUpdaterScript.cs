/*
 * Writes the three lifetime totals from StaticVariables into the text fields once, at Start.
 * Update is empty, so later changes to the totals are not shown.
 */
using TMPro;
using UnityEngine;

public class statsUpdaterScript : MonoBehaviour
{
    public TextMeshProUGUI lifetimeKills;
    public TextMeshProUGUI lifetimeUpgrades;
    public TextMeshProUGUI lifetimeTowersPlaced;

    // Start is called before the first frame update
    void Start()
    {
        lifetimeKills.text = "Killcount: " + StaticVariables.TotalKillCount;
        lifetimeUpgrades.text = "Towers upgraded: " + StaticVariables.totalTowersUpgraded;
        lifetimeTowersPlaced.text = "Towers Placed: " + StaticVariables.totalTowersPlaced;
    }

    void Update()
    {

    }
}
