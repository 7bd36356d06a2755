/*
 * Plays whole games through the Play host and checks the results. Each test builds a Play and
 * feeds it text commands (wait, press, hold, release, point, click, show). It then checks the HUD
 * text that comes back, the live objects in Engine.Objects and the game's static fields. Those
 * statics (StaticVariables, SimpleMovement.gameBoard, followCursor.almondLeafCount,
 * roundCode.enemiesOnScreen) outlive a test, so every test starts from a new Play. QuietGame stops
 * the automatic rounds, so Send, Spawned and direct spawner calls decide which enemies appear.
 * Prices and damage are checked as coin and health differences, so most expected values are sums
 * of costs, refunds and hits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.U2D;
using Xunit;

public class GameTests
{
    /// <summary>A game with the automatic rounds held off, so a test sends its own enemies.</summary>
    static Play QuietGame(int coins = 500)
    {
        var play = new Play(1);
        // The round timer is pushed far below zero before the first frame runs, so no round spawns
        // during the test.
        Play.Find("round manager").GetComponent<roundCode>().spawnTimer = -1000f;
        play.Do("wait 0.02");
        // Coins are set only after the first frame, because a new game shows 500 coins even when
        // the static held another value before it started.
        StaticVariables.coins = coins;
        return play;
    }

    /// <summary>
    /// Copies are matched by the exact name Instantiate gives them, for example "bubble steve
    /// prefab(Clone)", so the prefab itself is never counted.
    /// </summary>
    static List<GameObject> Clones(string prefab) => Engine.Objects.Where(o => o.name == prefab + "(Clone)").ToList();

    static T Part<T>(string name) => Play.Find(name).GetComponent<T>();

    static void AssertAt(float x, float y, GameObject shown)
    {
        // Precision 2 compares the two values rounded to two decimal places, which absorbs float
        // drift in positions.
        Assert.Equal(x, shown.transform.position.x, 2);
        Assert.Equal(y, shown.transform.position.y, 2);
    }

    /// <summary>Plays the commands and gives what the frames printed as errors.</summary>
    static string Errors(Play play, params string[] commands)
    {
        var errors = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Error;
        // Standard error is swapped for a buffer only while the commands run. The finally block
        // puts it back even when a command throws, so later tests print as usual.
        System.Console.SetError(errors);
        try { play.Do(commands); } finally { System.Console.SetError(console); }
        return errors.ToString();
    }

    /// <summary>Plays frames until the enemy's health first changes, and gives the new health.</summary>
    static float FirstHit(Play play, moving enemy, float seconds = 10f)
    {
        float start = enemy.health;
        // The loop plays at most seconds / 0.02 frames (500 with the default 10 s). If nothing
        // hits the enemy, the unchanged health is returned.
        for (int frame = 0; frame < seconds / 0.02f && enemy.health == start; frame++) play.Do("wait 0.02");
        return enemy.health;
    }

    static moving Send(Play play, string spawner, float health)
    {
        // The snapshot taken before spawning lets Single pick out the one new object that has a
        // moving component. Single fails if no enemy appears or if more than one does.
        var spawned = new HashSet<GameObject>(Engine.Objects);
        // The spawner is matched by its first MonoBehaviour. Any other spawner type spawns
        // nothing, so the Single below then fails.
        switch (Play.Find(spawner).GetComponent<MonoBehaviour>())
        {
            case CherryShrimpSpawnerCode cherry: cherry.spawnCherryShrimp(1, 0.02f, health); break;
            case BladderSnailSpawnerCode bladder: bladder.spawnBladderSnail(1, 0.02f, health); break;
        }
        play.Do("wait 0.04");
        return Engine.Objects.Single(o => !spawned.Contains(o) && o.GetComponent<moving>() != null).GetComponent<moving>();
    }

    [Fact]
    public void NewGameStartsWith500Coins100HealthRound0AndAClearBoard()
    {
        StaticVariables.coins = 3;
        StaticVariables.round = 7;
        SimpleMovement.gameBoard[0, 3, 3] = "tower";
        followCursor.almondLeafCount = 4;
        var play = new Play(1);
        string hud = play.Do("wait 0.02", "show");
        Assert.Contains("coins text: Coins: 500", hud);
        Assert.Contains("health text: Health: 100", hud);
        Assert.Contains("round text: Round: 0", hud);
        Assert.Equal("EMPTY", SimpleMovement.gameBoard[0, 3, 3]);
        Assert.Equal(0, followCursor.almondLeafCount);

        StaticVariables.coins = 42;
        Assert.Contains("coins text: Coins: 42", play.Do("wait 0.02", "show"));
    }

    /// <summary>
    /// Each row of the path array is (map, x, y). Reading stops at the first row whose map is -1,
    /// or at the end of the array.
    /// </summary>
    static List<(int, int, int)> Cells(int[,] path)
    {
        var cells = new List<(int, int, int)>();
        for (int row = 0; row < path.GetLength(0) && path[row, 0] != -1; row++) cells.Add((path[row, 0], path[row, 1], path[row, 2]));
        return cells;
    }

    /// <summary>
    /// Node names are the map digit followed by two-digit x and y values, so cell (1, 5, 10) is
    /// "10510" and cell (0, 3, 7) is "00307".
    /// </summary>
    static Vector3 NodeAt((int map, int x, int y) cell) => Play.Find($"{cell.map}{cell.x:00}{cell.y:00}").transform.position;

    /// <summary>The path runs from the end back to the start, each step to a neighbouring cell.</summary>
    static List<(int, int, int)> FindPath()
    {
        List<(int, int, int)> cells = Cells(Part<SimpleMovement>("pathfinder").findPath(new[] { 0, 24, 5 }, new[] { 0, 0, 5 }));
        Assert.Equal((0, 0, 5), cells.First());
        Assert.Equal((0, 24, 5), cells.Last());
        // Consecutive nodes must lie less than 0.75 world units apart. This distance is the only
        // check that each step goes to a neighbouring cell.
        for (int i = 1; i < cells.Count; i++) Assert.True(Vector3.Distance(NodeAt(cells[i - 1]), NodeAt(cells[i])) < 0.75f);
        return cells;
    }

    [Fact]
    public void NodesAreNamedByTheirCellsAndThePathGoesRoundATower()
    {
        var play = QuietGame();
        // Two maps of 25 columns by 11 rows give 550 nodes, and each node is named with five
        // digits.
        Assert.Equal(2 * 25 * 11, Engine.Objects.Count(o => o.name.Length == 5 && o.name.All(char.IsDigit)));
        AssertAt(-6.30f, 2.45f, Play.Find("00307"));
        AssertAt(-4.50f, 4.325f, Play.Find("10510"));
        Assert.Contains((0, 8, 5), FindPath());

        // Alpha1 picks the bubble tower. Pointing at node 00805 and clicking places it on cell (0,
        // 8, 5), which the path must then go around.
        play.Do("press Alpha1", "point 00805", "click");
        Assert.Equal("tower", SimpleMovement.gameBoard[0, 8, 5]);
        Assert.DoesNotContain((0, 8, 5), FindPath());
    }

    [Fact]
    public void PathFindsTheOneGapInAWallOfTowers()
    {
        QuietGame();
        for (int map = 0; map < 2; map++)
        {
            // Column 12 is filled on both maps, and then one cell is reopened. Any path from start
            // to end has to pass through (0, 12, 9).
            for (int y = 0; y < 11; y++) SimpleMovement.gameBoard[map, 12, y] = "tower";
        }
        SimpleMovement.gameBoard[0, 12, 9] = "EMPTY";
        List<(int, int, int)> cells = FindPath();
        Assert.Contains((0, 12, 9), cells);
        Assert.DoesNotContain(cells, cell => SimpleMovement.gameBoard[cell.Item1, cell.Item2, cell.Item3] == "tower");
    }

    [Fact]
    public void RoundOneIsOneCherryShrimpAndTheNextWaitsUntilTheScreenIsClear()
    {
        var play = new Play(1);
        // The first cherry shrimp of round 1 is expected within 3.6 seconds. Three more seconds
        // later the round is still 1, because the shrimp is still on screen.
        play.Do("wait 3.6");
        GameObject shrimp = Assert.Single(Clones("Cherry Shrimp Prefab"));
        Assert.Equal(100f, shrimp.GetComponent<moving>().health);
        Assert.Equal("normal enemy", shrimp.tag);
        Assert.Contains("round text: Round: 1", play.Do("wait 3", "show"));
        Assert.Single(roundCode.enemiesOnScreen);

        Object.Destroy(shrimp);
        // Three frames after the shrimp is destroyed, the list of enemies on screen is empty and
        // round 2 is expected to begin.
        Assert.Contains("round text: Round: 2", play.Do("wait 0.06", "show"));
    }

    /// <summary>Plays a round by hand and gives each enemy spawned in it, by name and health.</summary>
    static List<string> Spawned(Play play, int round)
    {
        var seen = new HashSet<GameObject>(Engine.Objects);
        var spawned = new List<string>();
        // The health is raised so that enemies leaking during the 20 seconds cannot end the game.
        StaticVariables.health = 1000000;
        Part<roundCode>("round manager").playRound(round);
        for (int frame = 0; frame < 20 / 0.02f; frame++)
        {
            play.Do("wait 0.02");
            // HashSet.Add returns true only for an object not seen before. Each enemy is therefore
            // recorded once, on the frame it appears, and objects from earlier rounds are skipped.
            foreach (GameObject enemy in roundCode.enemiesOnScreen.Where(seen.Add))
            {
                // Chemicals have no moving component, so their health is read from
                // chemicalEnemyMovement.
                float health = enemy.GetComponent<moving>()?.health ?? enemy.GetComponent<chemicalEnemyMovement>().health;
                // "Cherry Shrimp Prefab(Clone)" with 120 health becomes "Cherry Shrimp 120".
                spawned.Add(enemy.name.Replace(" Prefab(Clone)", "") + " " + health);
            }
        }
        return spawned;
    }

    [Fact]
    public void RoundFormulasGiveEachSpawnerItsCountAndHealth()
    {
        var play = QuietGame();
        Assert.Equal(Enumerable.Repeat("Cherry Shrimp 120", 4), Spawned(play, 2));
        List<string> round10 = Spawned(play, 10);
        Assert.Equal(15, round10.Count(e => e == "Cherry Shrimp 200"));
        Assert.Equal(6, round10.Count(e => e == "Amano Shrimp 250"));
        Assert.Equal(7, round10.Count(e => e == "Bladder Snail 300"));
        // Round 10 is expected to be exactly 15 + 6 + 7 = 28 enemies, with nothing else.
        Assert.Equal(28, round10.Count);
        Assert.Equal(new[] { "Discus 1400" }, Spawned(play, 40));
    }

    [Fact]
    public void EnemiesWalkTheFoundPathAndAnEscapeCosts10HealthWhileStillPayingItsCoins()
    {
        var play = new Play(1);
        // The tower is written to the board only after the first frame, so the new game's board
        // reset cannot clear it.
        play.Do("wait 0.02");
        SimpleMovement.gameBoard[0, 8, 5] = "tower";
        play.Do("wait 4.6");
        moving shrimp = Assert.Single(Clones("Cherry Shrimp Prefab")).GetComponent<moving>();
        List<(int, int, int)> path = Cells(shrimp.pathCoords);
        Assert.DoesNotContain((0, 8, 5), path);
        var walked = new List<Vector3>();
        while (shrimp != null)
        {
            walked.Add(shrimp.transform.position);
            play.Do("wait 0.02");
        }
        // Every cell of the shrimp's path must have a sampled position within 0.05 of its node, so
        // the shrimp passed through each cell.
        Assert.All(path, cell => Assert.Contains(walked, at => Vector3.Distance(at, NodeAt(cell)) < 0.05f));
        Assert.Equal(90, StaticVariables.health);
        // An escape costs 10 health (100 to 90), yet coins still go from 500 to 525.
        Assert.Equal(525, StaticVariables.coins);
        Assert.Empty(roundCode.enemiesOnScreen);
    }

    [Fact]
    public void ChemicalsDriftRightShowTheirLevelStepDownAndPayOrLeak()
    {
        var play = QuietGame();
        Part<ChemicalSpawnerCode>("chemical spawner").spawnChemical(2, 0.02f, 3, 40);
        play.Do("wait 0.1");
        List<GameObject> chemicals = Clones("Chemical Prefab");
        Assert.Equal(2, chemicals.Count);
        // Two chemicals are expected, each with a 0.5 by 0.5 box collider.
        Assert.Equal(new Vector2(0.5f, 0.5f), (Vector2)chemicals[0].GetComponent<BoxCollider2D>().size);
        var chemical = chemicals[0].GetComponent<chemicalEnemyMovement>();
        var shape = chemical.GetComponent<SpriteShapeRenderer>();
        Assert.Equal(chemical.ammoniaColour, shape.color);
        float x = chemical.transform.position.x;
        play.Do("wait 1");
        // Chemicals drift right by one unit per second.
        Assert.Equal(x + 1f, chemical.transform.position.x, 2);

        chemical.TakeDamage(50f);
        // Each die call steps the chemical down one level: ammonia, then nitrite, then nitrate,
        // then it is destroyed.
        chemical.die();
        play.Do("wait 0.02");
        Assert.Equal((2, 30f), (chemical.chemicalLevel, chemical.health));
        Assert.Equal(chemical.nitriteColour, shape.color);
        chemical.die();
        play.Do("wait 0.02");
        Assert.Equal(chemical.nitrateColour, shape.color);
        chemical.die();
        play.Do("wait 0.02");
        // A destroyed object compares equal to null, so this checks the chemical was destroyed.
        // Clearing it paid 10 coins (500 to 510).
        Assert.True(chemical == null);
        Assert.Equal(510, StaticVariables.coins);

        play.Do("wait 19");
        Assert.Empty(Clones("Chemical Prefab"));
        // The second chemical leaks within the 19 seconds, which costs 10 health and pays no
        // coins.
        Assert.Equal(90, StaticVariables.health);
        Assert.Equal(510, StaticVariables.coins);
    }

    [Fact]
    public void ToolsArePickedByKeyWhenAffordableAndDroppedByTheSameKeyWithTheMarkerOnTheirButton()
    {
        var play = QuietGame(1000);
        // Clicking with no tool picked must print nothing to standard error.
        Assert.Equal("", Errors(play, "point marker", "click"));
        play.Do("press Alpha2", "wait 0.02");
        Assert.Equal("cannon steve prefab", followCursor.currentTower.name);
        AssertAt(-6.75f, -4.21f, Play.Find("marker"));
        play.Do("press Alpha2", "wait 0.02");
        Assert.True(followCursor.currentTower == null);
        // Pressing the same key again drops the tool and parks the marker at x = -15.
        AssertAt(-15f, -4.21f, Play.Find("marker"));

        StaticVariables.coins = 600;
        play.Do("press Alpha6");
        // At 600 coins, Alpha6 (the almond leaf, 700 coins each) is refused.
        Assert.True(followCursor.currentTower == null);
        play.Do("press Alpha9", "wait 0.02");
        AssertAt(6.77f, -4.21f, Play.Find("marker"));
        play.Do("press Alpha0", "wait 0.02");
        AssertAt(8.14f, -4.21f, Play.Find("marker"));
        Assert.Equal("upgrade button", followCursor.currentTower.name);

        // With 600 coins, the mortar tower (400) can be afforded but the cannon tower (750)
        // cannot. The click on the cannon button is refused, so the mortar tool and its marker
        // stay.
        Assert.Equal("", Errors(play, "point mortar steve button", "click", "wait 0.02", "point cannon steve button", "click", "wait 0.02"));
        Assert.Equal("mortar Steve Prefab", followCursor.currentTower.name);
        AssertAt(-5.38f, -4.21f, Play.Find("marker"));
    }

    [Fact]
    public void PlacingChargesThePriceAndTakesTheCellWhileShiftKeepsTheTool()
    {
        var play = QuietGame();
        play.Do("press Alpha1", "point 01106", "click");
        // Placing a bubble tower costs 200 coins, so 500 becomes 300.
        Assert.Equal(300, StaticVariables.coins);
        Assert.Equal("tower", SimpleMovement.gameBoard[0, 11, 6]);
        AssertAt(-0.54f, 1.70f, Assert.Single(Clones("bubble steve prefab")));
        Assert.Equal(1, StaticVariables.towersPlaced);
        Assert.True(followCursor.currentTower == null);

        StaticVariables.coins = 1000;
        play.Do("hold LeftShift", "press Alpha1", "point 01206", "click");
        // Holding shift charges the 200 but keeps the tool in hand after placing.
        Assert.Equal(800, StaticVariables.coins);
        Assert.Equal("bubble steve prefab", followCursor.currentTower.name);
        play.Do("point 01106", "click", "release LeftShift");
        // Clicking the occupied cell (0, 11, 6) places nothing and charges nothing.
        Assert.Equal(800, StaticVariables.coins);
        Assert.Equal(2, Clones("bubble steve prefab").Count);
    }

    [Fact]
    public void AtMostTenAlmondLeavesArePlacedAndEachRaisesBubbleDamage()
    {
        var play = QuietGame(100000);
        // The second click on 00008 hits a cell that already holds a leaf, so it is refused.
        // Leaves are then placed at x = 0 to 9 on row 8, ten leaves in all.
        play.Do("hold LeftShift", "press Alpha6", "point 00008", "click", "point 00108", "point 00008", "click");
        for (int x = 1; x < 10; x++) play.Do($"point 0{x:00}08", "click");
        play.Do("release LeftShift", "press Alpha1", "point 01106", "click");
        moving shrimp = Send(play, "cherry shrimp spawner", 10000f);
        // With ten leaves, one bubble hit takes 50 * (10 + 1) = 550, so 10000 health drops to
        // 9450.
        Assert.Equal(10000f - 50 * (10 + 1), FirstHit(play, shrimp));

        play.Do("press Alpha6", "point 01008", "click");
        Assert.Equal(10, Clones("almond Leaf Prefab").Count);
        Assert.Equal(10, followCursor.almondLeafCount);
        // The eleventh leaf is refused, so coins show ten leaves at 700 each plus the 200 bubble
        // tower: 100000 - 7000 - 200 = 92800.
        Assert.Equal(100000 - 10 * 700 - 200, StaticVariables.coins);
    }

    /// <summary>Uses a tool on a cell, coming from the cell on its left so the cell is the last thing the cursor touches.</summary>
    static void Use(Play play, string key, int x, int y)
    {
        // Use(play, "Alpha1", 11, 6) points at 01006 and then 01106 before clicking.
        play.Do("press " + key, $"point 0{x - 1:00}{y:00}", $"point 0{x:00}{y:00}", "click");
    }

    [Fact]
    public void BubbleAndCannonTowersUpgradeOnceAndAnubiasTwice()
    {
        var play = QuietGame(100000);
        Use(play, "Alpha1", 11, 6);
        Use(play, "Alpha2", 13, 6);
        Use(play, "Alpha5", 15, 2);
        Use(play, "Alpha0", 11, 6);
        var bubble = Assert.Single(Clones("bubble steve prefab")).GetComponent<bubbleSteveScript>();
        Assert.True(bubble.upgradedTower);
        Assert.Equal(0.3f, bubble.spawnInterval);
        AssertAt(-0.54f, 1.70f, Assert.Single(Clones("upgrade hexagon")));
        Assert.True(followCursor.currentTower == null);
        Use(play, "Alpha0", 13, 6);
        Assert.True(Assert.Single(Clones("cannon steve prefab")).GetComponent<cannonSteveScript>().upgradedTower);
        // Costs are 200 for the bubble tower, 750 for the cannon, 600 for the anubias, 1000 for
        // the bubble upgrade and 2500 for the cannon upgrade.
        Assert.Equal(100000 - 200 - 750 - 600 - 1000 - 2500, StaticVariables.coins);

        var anubias = Assert.Single(Clones("anubias prefab")).GetComponent<anubiasScript>();
        Use(play, "Alpha0", 15, 2);
        Assert.Equal((1, 550f), (anubias.upgradeLevel, anubias.damagePerSecond));
        Assert.Equal(2, Clones("upgrade hexagon").Count);
        Use(play, "Alpha0", 15, 2);
        Use(play, "Alpha0", 15, 2);
        // The third anubias upgrade is refused at level 2. The four upgrades counted are the
        // bubble, the cannon and two of the anubias.
        Assert.Equal((2, 1000f), (anubias.upgradeLevel, anubias.damagePerSecond));
        Assert.Equal(3, Clones("upgrade hexagon").Count);
        Assert.Equal(4, StaticVariables.towersUpgraded);
        // The refused third upgrade kept the tool, which an empty cell leaves alone.
        Assert.Equal("", Errors(play, "point 00906", "click"));
        // Each of the two accepted anubias upgrades costs 2000.
        Assert.Equal(100000 - 200 - 750 - 600 - 1000 - 2500 - 2 * 2000, StaticVariables.coins);
    }

    [Fact]
    public void SellingRefundsHalfOfWhatTheTowerCostAndFreesItsCell()
    {
        var play = QuietGame(100000);
        Use(play, "Alpha1", 11, 6);
        Use(play, "Alpha0", 11, 6);
        Use(play, "Alpha3", 13, 6);
        Use(play, "Alpha6", 15, 6);
        Use(play, "Alpha4", 19, 6);
        Use(play, "Alpha5", 17, 2);
        Use(play, "Alpha0", 17, 2);
        Use(play, "Alpha0", 17, 2);
        int coins = StaticVariables.coins;

        Use(play, "Alpha9", 11, 6);
        // The refund is half the money spent: the bubble tower plus its upgrade cost 200 + 1000,
        // which returns 600.
        Assert.Equal(coins += 600, StaticVariables.coins);
        Assert.Empty(Clones("bubble steve prefab"));
        // The hexagon left behind is the anubias's.
        AssertAt(3.78f, -1.30f, Assert.Single(Clones("upgrade hexagon")));
        Assert.Equal("EMPTY", SimpleMovement.gameBoard[0, 11, 6]);
        Use(play, "Alpha9", 13, 6);
        // The mortar tower cost 400 and returns 200.
        Assert.Equal(coins += 200, StaticVariables.coins);
        Use(play, "Alpha9", 15, 6);
        Assert.Equal(coins += 350, StaticVariables.coins);
        // The almond leaf cost 700 and returns 350, and the leaf count drops back to 0.
        Assert.Equal(0, followCursor.almondLeafCount);
        Use(play, "Alpha9", 17, 2);
        // The anubias cost 600 + 2000 + 2000 = 4600 and returns 2300.
        Assert.Equal(coins += 2300, StaticVariables.coins);
        Use(play, "Alpha9", 19, 6);
        // The mage tower cost 500 and returns 250.
        Assert.Equal(coins += 250, StaticVariables.coins);
        Assert.Empty(Clones("upgrade hexagon"));

        Use(play, "Alpha5", 8, 2);
        coins = StaticVariables.coins;
        play.Do("press Alpha9", "point 00406", "point 00802", "click", "wait 0.02");
        // A plain anubias returns 300, half of its 600 price.
        Assert.Equal(coins += 300, StaticVariables.coins);
        Assert.Empty(Clones("anubias prefab"));

        // Selling with nothing under the cursor, or on an empty cell, must print nothing and leave
        // the coins unchanged.
        Assert.Equal("", Errors(play, "press Alpha9", "click", "point 00506", "click", "wait 0.02"));
        Assert.Equal(coins, StaticVariables.coins);
    }

    [Fact]
    public void BubbleSteveShootsNormalEnemiesFor50AndCountsItsKills()
    {
        var play = QuietGame();
        Use(play, "Alpha1", 11, 6);
        moving shrimp = Send(play, "cherry shrimp spawner", 100f);
        // Two bubble hits of 50 each kill a shrimp with 100 health.
        Assert.Equal(50f, FirstHit(play, shrimp));
        FirstHit(play, shrimp);
        play.Do("wait 0.02");
        Assert.True(shrimp == null);
        Assert.Equal(1, StaticVariables.killCount);
        // Coins are 500 - 200 for the tower + 25 for the kill.
        Assert.Equal(300 + 25, StaticVariables.coins);
        Assert.Equal(100, StaticVariables.health);
    }

    [Fact]
    public void CannonSteveShootsOnlySnailsFor100()
    {
        var play = QuietGame(1000);
        Use(play, "Alpha2", 11, 6);
        moving shrimp = Send(play, "cherry shrimp spawner", 1000f);
        moving snail = Send(play, "bladder snail spawner", 1000f);
        // Only the snail is waited on. The shrimp, which passes the same cannon, must still have
        // its full 1000 health.
        Assert.Equal(900f, FirstHit(play, snail));
        Assert.Equal(1000f, shrimp.health);
    }

    [Fact]
    public void MortarSteveLobsCannonballsThatHitFor50()
    {
        var play = QuietGame();
        Use(play, "Alpha3", 11, 6);
        GameObject shrimp = Part<CherryShrimpSpawnerCode>("cherry shrimp spawner").cherryShrimp;
        // The shrimp is placed just below the tower at x = -0.54, and a frame runs with it there
        // before it is destroyed. The real target is then placed at x = 0.2.
        GameObject gone = Object.Instantiate(shrimp, new Vector2(-0.54f, 0.95f), Quaternion.identity);
        gone.tag = "normal enemy";
        play.Do("wait 0.02");
        Object.Destroy(gone);
        GameObject target = Object.Instantiate(shrimp, new Vector2(0.2f, 0.95f), Quaternion.identity);
        target.tag = "normal enemy";
        Assert.Equal(50f, FirstHit(play, target.GetComponent<moving>()));
        // Exactly one cannonball is expected with an enabled collider, and it is moving downward
        // when the first hit lands.
        Assert.True(Assert.Single(Clones("cannonball"), ball => ball.GetComponent<Collider2D>().enabled).GetComponent<Rigidbody2D>().velocity.y < 0f);
    }

    [Fact]
    public void MageSteveShootsNormalEnemiesAndSpeedsUpTowersInItsRange()
    {
        var play = QuietGame(1000);
        Use(play, "Alpha1", 12, 6);
        var bubble = Assert.Single(Clones("bubble steve prefab")).GetComponent<bubbleSteveScript>();
        Assert.Equal(0.7f, bubble.spawnInterval);
        Use(play, "Alpha4", 11, 6);
        play.Do("wait 0.02");
        // One frame after a mage tower is placed on the neighbouring cell, the bubble tower's
        // spawn interval drops from 0.7 to 0.5.
        Assert.Equal(0.5f, bubble.spawnInterval);
        moving shrimp = Send(play, "cherry shrimp spawner", 1000f);
        Assert.Equal(950f, FirstHit(play, shrimp));
    }

    [Fact]
    public void AnubiasWearsDownChemicalsPassingThroughAndUpgradesItselfAt25And50Kills()
    {
        var play = QuietGame(1000);
        Use(play, "Alpha5", 11, 2);
        var anubias = Assert.Single(Clones("anubias prefab")).GetComponent<anubiasScript>();
        Part<ChemicalSpawnerCode>("chemical spawner").spawnChemical(1, 0.02f, 3, 40);
        play.Do("wait 0.04");
        var chemical = Assert.Single(Clones("Chemical Prefab")).GetComponent<chemicalEnemyMovement>();
        play.Do("wait 11");
        // After 11 seconds in the anubias's range, the chemical has gone from level 3 down to
        // level 1, and each level stepped down counts as an anubias kill.
        Assert.Equal((1, 20f), (chemical.chemicalLevel, chemical.health));
        Assert.Equal(2, anubias.killCount);

        anubias.killCount = 25;
        play.Do("wait 0.02");
        // Setting the kill count directly is enough for the anubias to upgrade within one frame:
        // at 25 kills it reaches level 1 with 550 damage per second.
        Assert.Equal((1, 550f), (anubias.upgradeLevel, anubias.damagePerSecond));
        anubias.killCount = 50;
        play.Do("wait 0.02");
        Assert.Equal((2, 1000f), (anubias.upgradeLevel, anubias.damagePerSecond));
        // The collider's width is compared to four decimal places.
        Assert.Equal(4f + 0.1f + 2 * 0.03104915f, anubias.GetComponent<BoxCollider2D>().size.x, 4);
    }

    [Fact]
    public void AGameLeftAloneEndsOnTheGameOverScreenWithItsCounts()
    {
        var play = new Play(1);
        Use(play, "Alpha1", 11, 6);
        // With only one bubble tower, 120 seconds of play are expected to end the game and load
        // scene 2.
        Assert.Contains("scene 2", play.Do("wait 120"));
        Assert.True(StaticVariables.killCount > 0);
        string shown = play.Do("show");
        Assert.Contains("kills text: Total kills in this game: " + StaticVariables.killCount, shown);
        Assert.Contains("towers placed text: Total towers placed: 1", shown);
    }
}
