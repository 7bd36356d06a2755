/*
 * Update counts time up, and once spawnInterval has passed and the shared enemy list is empty, it
 * plays the next round. playRound stores the round in StaticVariables, then derives a count for
 * each enemy type from a formula in the round number. It sets health by round bracket and calls
 * the matching spawner only when the count is positive. Round 40 skips every type except discus.
 */
using System.Collections.Generic;
using UnityEngine;

public class roundCode : MonoBehaviour
{
    // seconds to wait before the next round
    public float spawnInterval = 3f;
    /// <summary>
    /// Static and shared across instances; moving.OnDestroy removes each destroyed enemy, and
    /// Update waits for the list to empty.
    /// </summary>
    public static List<GameObject> enemiesOnScreen = new List<GameObject>();

    // spawners
    public CherryShrimpSpawnerCode cherryShrimp;
    public AmanoShrimpSpawnerCode amanoShrimp;
    public BladderSnailSpawnerCode bladderSnail;
    public RamshornSnailSpawnerCode ramshornSnail;
    public DiscusSpawnerCode discus;
    public ChemicalSpawnerCode chemical;

    public int cherryShrimpToSpawn;
    public int amanoShrimpToSpawn;
    public int bladderSnailToSpawn;
    public int ramshornSnailToSpawn;
    public int discusToSpawn;
    public int chemicalsToSpawn;
    public float spawnTimer;
    public int round;
    public int newHealth;

    public void playRound(int roundToPlay){
        StaticVariables.round = roundToPlay;
        // Round 1 spawns a single cherry shrimp (0.5 delay, 100 health) and skips every other
        // type.
        if (roundToPlay == 1) {
            cherryShrimp.spawnCherryShrimp(1, 0.5f, 100);
            return;
        }

        // A cubic with roots at 0, 40 and 90, so counts are positive for rounds 1 to 39 and above
        // 90. For example, round 10 gives 0.000625 × 10 × (−30) × (−80) = 15.
        cherryShrimpToSpawn = Mathf.RoundToInt(0.000_625f * roundToPlay * (roundToPlay - 40) * (roundToPlay - 90)); //f(roundToPlay)
        if (cherryShrimpToSpawn > 0 && roundToPlay != 40) {
            // The brackets change the health slope. For example, round 10 gives 10 × 10 + 100 =
            // 200, and round 50 would give 25 × 50 + 100 = 1350.
            if (roundToPlay >= 100) {
                newHealth = roundToPlay * roundToPlay + 100;
            }
            else if (roundToPlay < 40) {
                newHealth = 10 * roundToPlay + 100;
            } 
            else {
                newHealth = 25 * roundToPlay + 100;
            }
            cherryShrimp.spawnCherryShrimp(cherryShrimpToSpawn, 1, newHealth);
        }


        // Roots at 4, 52 and 100. For example, round 10 gives 0.00025 × 6 × (−42) × (−90) = 5.67,
        // which rounds to 6.
        amanoShrimpToSpawn = Mathf.RoundToInt(0.000_25f * (roundToPlay - 4) * (roundToPlay - 52) * (roundToPlay - 100)); //f(roundToPlay)
        if (amanoShrimpToSpawn > 0 && roundToPlay != 40) {
            if (roundToPlay >= 100) {
                newHealth = roundToPlay * roundToPlay + 150;
            }
            else if (roundToPlay < 40) {
                newHealth = 10 * roundToPlay + 150;
            } 
            else {
                newHealth = 25 * roundToPlay + 150;
            }
            amanoShrimp.spawnAmanoShrimp(amanoShrimpToSpawn, 1, newHealth);
        }


        if (roundToPlay >= 10) {
            bladderSnailToSpawn = Mathf.RoundToInt((Mathf.Cos(roundToPlay - 13) + Mathf.Pow(Mathf.Sin(roundToPlay - 13 + 0.1013211835537f), 2)) * ((roundToPlay - 13)/(Mathf.PI)) + 6 * Mathf.Cos((roundToPlay - 13)/15f));
            if (bladderSnailToSpawn > 0 && roundToPlay != 40) {
                if (roundToPlay >= 100) {
                    newHealth = roundToPlay * roundToPlay + 200;
                }
                else if (roundToPlay < 40) {
                    newHealth = 10 * roundToPlay + 200;
                } 
                else {
                    newHealth = 25 * roundToPlay + 200;
                }
                bladderSnail.spawnBladderSnail(bladderSnailToSpawn, 1, newHealth);
            }
        }

        if (roundToPlay >= 15) {
            ramshornSnailToSpawn = Mathf.RoundToInt((Mathf.Cos(roundToPlay - 13) + Mathf.Pow(Mathf.Sin(roundToPlay - 13 + (1/Mathf.Pow(Mathf.PI, 2))), 2)) * ((roundToPlay - 13)/(Mathf.PI)) + 6 * Mathf.Cos(0.066_666_67f * (roundToPlay - 13)) * 6 * Mathf.Sin(0.066_666_67f * (roundToPlay - 13)));
            if (ramshornSnailToSpawn > 0 && roundToPlay != 40) {
                if (roundToPlay >= 100) {
                    newHealth = roundToPlay * roundToPlay + 300;
                }
                else if (roundToPlay < 40) {
                    newHealth = 10 * roundToPlay + 300;
                } 
                else {
                    newHealth = 25 * roundToPlay + 300;
                }
                ramshornSnail.spawnRamshornSnail(ramshornSnailToSpawn, 1, newHealth);
            }
        }


        // Both divisions are integer divisions, so for rounds 40 to 132 the sine term is zero and
        // the count is 1 + (round − 40)^1.1 / 10. For example, round 50 gives 1 + 12.59 / 10 =
        // 2.26, which rounds to 2.
        discusToSpawn = Mathf.RoundToInt(15 * Mathf.Sin(((((roundToPlay - 70 - 40)/ 10) * ((roundToPlay - 40) / 93))))+ 1 + Mathf.Pow((roundToPlay - 40), 1.1f)/10);
        // This check does not exclude round 40, which gets one discus with 10 × 40 + 1000 = 1400
        // health.
        if (discusToSpawn > 0) {
            if (roundToPlay >= 100) {
                newHealth = roundToPlay * roundToPlay + 1000;
            }
            else if (roundToPlay <= 40) {
                newHealth = 10 * roundToPlay + 1000;
            }
            else {
                newHealth = 25 * roundToPlay + 1000;
            }
            discus.spawnDiscus(discusToSpawn, 1f, newHealth);
        }

        if (roundToPlay <= 60 && roundToPlay != 40) {
            chemicalsToSpawn = Mathf.RoundToInt(6/Mathf.Cos(Mathf.Pow(Mathf.PI, 1.5f)) * Mathf.Sin(Mathf.Cos(roundToPlay) * Mathf.Pow(Mathf.Sin(roundToPlay/Mathf.Pow(Mathf.PI, 0.666_6667f)), 2) - Mathf.Cos(roundToPlay /(2 * Mathf.PI)) + Mathf.Sin(4 * Mathf.Pow(roundToPlay, 2) / Mathf.Pow(Mathf.PI, 3)) + 5));
            if (chemicalsToSpawn > 0) {
                // Chemical health has no base amount, only 10 per round.
                newHealth = 10 * roundToPlay;
                chemical.spawnChemical(chemicalsToSpawn, 1f, 1, newHealth);
            }
        }


        if (roundToPlay > 25 && roundToPlay < 65 && roundToPlay != 40) {
            chemicalsToSpawn = Mathf.RoundToInt(-6 / Mathf.Cos(Mathf.Pow(Mathf.PI, 1.5f)) * Mathf.Sin(Mathf.Sin(roundToPlay) * Mathf.Pow(Mathf.Cos(roundToPlay / Mathf.Pow(Mathf.PI, 0.666_666_7f)), 6) - Mathf.Cos(roundToPlay /(8 * Mathf.Pow(Mathf.PI, 2))) + Mathf.Sin(4 * Mathf.Pow(roundToPlay, 2) / Mathf.Pow(Mathf.PI, 3)) + 5 * roundToPlay) + 4);
            if (chemicalsToSpawn > 0) {
                newHealth = 10 * roundToPlay;
                chemical.spawnChemical(chemicalsToSpawn, 1f, 2, newHealth);
            }
        }

        if (roundToPlay > 70) {
            // For example, round 80: 80 / 10 is 8 and sin(8) ≈ 0.989, giving 79.15; 80 / 30 is 2
            // and −25 × cos(2) ≈ +10.40. That makes 79.15 − 40 + 10.40 ≈ 49.55, so 50, which is
            // then capped to 15.
            chemicalsToSpawn = Mathf.RoundToInt(Mathf.Abs(roundToPlay * Mathf.Sin(roundToPlay/10)) - 40 - 25 * Mathf.Cos(roundToPlay/30));
            if (chemicalsToSpawn > 0) {
                if(chemicalsToSpawn > 15) {
                    chemicalsToSpawn = 15;
                }
                newHealth = 10 * roundToPlay;
                chemical.spawnChemical(chemicalsToSpawn, 1f, 3, newHealth);
            }
        }
    }

    void Update(){
        // spawns new round if the previous round has been
        // cleared
        spawnTimer = spawnTimer + Time.deltaTime;

        // The timer keeps running while enemies remain, so once the interval has passed, the next
        // round starts on the first frame the list is empty.
        if (spawnTimer >= spawnInterval && enemiesOnScreen.Count == 0) {
            playRound(round);
            spawnTimer = 0;
            round = round + 1;
        }
    }
}
