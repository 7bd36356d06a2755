/*
 * Builds each scene by hand. The four public builders, registered by GameHost under build indices
 * 0 to 3, create objects, add components, set the values an inspector would hold, and wire
 * components together through direct references and onClick delegates. Creation order matters,
 * because Engine plays objects in the order they were made, so a component that another reads in
 * Start is made first. Prefabs are marked at construction, so they never play, collide or show;
 * only copies the scripts make from them take part. Private serialised fields are filled by
 * reflection.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// The scenes as the Unity editor would have saved them: each builder makes the objects, their
/// components and their inspector values.
/// </summary>
public static class Scenes
{
    static GameObject Make(string name, float x = 0f, float y = 0f)
    {
        var made = new GameObject(name);
        // Every object sits on the z = 0 plane; only the camera is then moved back to z = -10.
        made.transform.position = new Vector3(x, y, 0f);
        return made;
    }

    static GameObject Sprite(string name, float x = 0f, float y = 0f)
    {
        GameObject sprite = Make(name, x, y);
        // A renderer starts enabled, so the sprite appears in show.
        sprite.AddComponent<SpriteRenderer>();
        return sprite;
    }

    static TextMeshProUGUI Text(string name) => Make(name).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// onClick is bound at build time to a method of a component already made, so the target must
    /// exist before its button.
    /// </summary>
    static void Button(string name, Action onClick) => Make(name).AddComponent<HostButton>().onClick = onClick;

    static void MainCamera()
    {
        GameObject camera = Make("Main Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        // Camera.main looks up this tag, and the host's pointer needs it. With orthographic size 5
        // on 1920 x 1080, the view spans x from -8.89 to 8.89 and y from -5 to 5.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    /// <summary>Scene 0, the menu.</summary>
    public static void Menu()
    {
        MainCamera();
        var menu = Make("menu manager").AddComponent<MenuManagerScript>();
        menu.map1 = Sprite("map 1", -3f, 0f);
        menu.map2 = Sprite("map 2", -3f, 0f);
        // Both maps sit at (-3, 0), and map 2 starts with its renderer off, so only map 1 shows.
        menu.map2.GetComponent<SpriteRenderer>().enabled = false;
        GameObject music = Make("music");
        var mute = music.AddComponent<muteAudioScript>();
        // The source is on the same object as the mute script, and show reports that object as
        // muted while the source's mute flag is set.
        mute.musicSource = music.AddComponent<AudioSource>();
        // "data" loads the lifetime totals in its Start, so it is made before "stats" shows them.
        var data = Make("data").AddComponent<storeDataScript>();
        var stats = Make("stats").AddComponent<statsUpdaterScript>();
        stats.lifetimeKills = Text("lifetime kills");
        stats.lifetimeUpgrades = Text("lifetime upgrades");
        stats.lifetimeTowersPlaced = Text("lifetime towers placed");
        Sprite("title", 0f, 3f).AddComponent<rotationScript>();
        Button("map 1 button", menu.ShowMap1);
        Button("map 2 button", menu.ShowMap2);
        Button("play button", menu.StartGame);
        Button("mute button", mute.ToggleMute);
        Button("quit button", data.storeData);
    }

    static GameObject Prefab(string name, float x = 0f, float y = 0f)
    {
        // isPrefab is set in the initializer, before any component is added, so Engine never sends
        // Awake to its behaviours. Engine.Objects also leaves it out of frames, physics and show.
        var prefab = new GameObject(name) { isPrefab = true };
        prefab.transform.position = new Vector3(x, y, 0f);
        return prefab;
    }

    /// <summary>A sprite with a collider of the default size, which lets a tower next to the path hit what passes.</summary>
    static GameObject SpritePrefab(string name)
    {
        GameObject prefab = Prefab(name);
        prefab.AddComponent<SpriteRenderer>();
        // The collider keeps its default 1 x 1 size.
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }

    /// <summary>Scene 1, the game.</summary>
    public static void Game()
    {
        MainCamera();
        // Both maps are made, and the scripts on them decide which one shows.
        Sprite("map 1").AddComponent<showOrNot>();
        Sprite("map 2").AddComponent<showOrNotMap2>();
        var hud = Make("HUD").AddComponent<StaticVariables>();
        hud.coinsText = Text("coins text");
        hud.healthText = Text("health text");
        hud.roundText = Text("round text");
        var pathfinder = Make("pathfinder").AddComponent<SimpleMovement>();
        GameObject node = Prefab("node");
        // No two nodes overlap, so the cursor touches one at a time.
        node.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        // The spawner gets the node prefab as its template.
        Make("node spawner").AddComponent<nodeSpawnerCode>().node = node;

        var rounds = Make("round manager").AddComponent<roundCode>();
        // roundCode's comment: round must start at 1 for the fixed first wave to play.
        rounds.round = 1;
        rounds.cherryShrimp = Make("cherry shrimp spawner").AddComponent<CherryShrimpSpawnerCode>();
        // Every enemy prefab shares this one SimpleMovement.
        rounds.cherryShrimp.cherryShrimp = Enemy("Cherry Shrimp Prefab", pathfinder);
        rounds.amanoShrimp = Make("amano shrimp spawner").AddComponent<AmanoShrimpSpawnerCode>();
        rounds.amanoShrimp.amanoShrimp = Enemy("Amano Shrimp Prefab", pathfinder);
        rounds.bladderSnail = Make("bladder snail spawner").AddComponent<BladderSnailSpawnerCode>();
        rounds.bladderSnail.bladderSnail = Enemy("Bladder Snail Prefab", pathfinder);
        rounds.ramshornSnail = Make("ramshorn snail spawner").AddComponent<RamshornSnailSpawnerCode>();
        rounds.ramshornSnail.ramshornSnail = Enemy("Ramshorn Snail Prefab", pathfinder);
        rounds.discus = Make("discus spawner").AddComponent<DiscusSpawnerCode>();
        rounds.discus.discus = Enemy("Discus Prefab", pathfinder);
        rounds.chemical = Make("chemical spawner").AddComponent<ChemicalSpawnerCode>();
        rounds.chemical.chemical = Chemical();

        string[] toolButtons = { "bubble steve button", "cannon steve button", "mortar steve button", "mage steve button", "anubias button", "almond leaves button" };
        for (int i = 0; i < toolButtons.Length; i++)
        {
            // Toolbar buttons sit at x = -8.12 + 1.37 i along y = -4.21, from -8.12 for the first
            // to -1.27 for the sixth. Their 1 x 1 colliders are 1.37 apart, so neighbours never
            // overlap.
            Sprite(toolButtons[i], -8.12f + 1.37f * i, -4.21f).AddComponent<BoxCollider2D>();
        }
        GameObject sell = Sprite("sell button", 6.77f, -4.21f);
        sell.AddComponent<BoxCollider2D>();
        // The upgrade button sits one toolbar step (1.37) right of sell.
        GameObject upgrade = Sprite("upgrade button", 8.14f, -4.21f);
        upgrade.AddComponent<BoxCollider2D>();
        // x = -15 lies past the view's left edge at -8.89, so the marker starts out of sight.
        Sprite("marker", -15f, -4.21f).AddComponent<whosActivatedScript>();

        GameObject cursor = Make("cursor");
        // The cursor's 0.1 box overlaps a node's 0.3 box only while the cursor's centre is less
        // than 0.2 from the node's centre on each axis.
        cursor.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
        var tools = cursor.AddComponent<followCursor>();
        // These are the same move distances each enemy gets: 0.72 across and 0.375 up or down.
        tools.moveDistancex = 0.72f;
        tools.moveDistancey = 0.375f;
        tools.sellTower = sell;
        tools.upgradeTower = upgrade;
        // The bubble, cannon and mage towers share one bubble prefab.
        GameObject bubble = SpritePrefab("bubble");
        tools.bubbleSteveTower = SpritePrefab("bubble steve prefab");
        tools.bubbleSteveTower.AddComponent<bubbleSteveScript>().bubble = bubble;
        tools.cannonSteveTower = SpritePrefab("cannon steve prefab");
        tools.cannonSteveTower.AddComponent<cannonSteveScript>().bubble = bubble;
        // A range of 2, since a cannonball only hits on landing: a stream of enemies passing a
        // mortar beside the path then runs into its shots.
        tools.mortarSteveTower = SpritePrefab("mortar Steve Prefab");
        tools.mortarSteveTower.GetComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
        GameObject cannonball = SpritePrefab("cannonball");
        cannonball.tag = "cannonBubble";
        // The body keeps the default gravity scale of 1, so Engine's physics adds 0.196 to its
        // downward speed each frame (9.81 x 0.02).
        cannonball.AddComponent<Rigidbody2D>();
        cannonball.AddComponent<CannonballCode>();
        tools.mortarSteveTower.AddComponent<mortarSteveScript>().cannonballPrefab = cannonball;
        tools.mageSteveTower = SpritePrefab("Mage Steve Prefab");
        tools.mageSteveTower.tag = "mageSteve";
        tools.mageSteveTower.AddComponent<MageSteveScript>().bubble = bubble;
        // A range of 4.1 at scale 0.1, about 0.4, fits the 0.5 of IsInRange.
        tools.anubiasTower = SpritePrefab("anubias prefab");
        // Engine multiplies collider size by scale: 4.1 x 0.1 gives a 0.41 box, reaching 0.205
        // from the centre.
        tools.anubiasTower.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
        tools.anubiasTower.GetComponent<BoxCollider2D>().size = new Vector2(4.1f, 4.1f);
        tools.anubiasTower.AddComponent<anubiasScript>();
        tools.almondLeafTower = SpritePrefab("almond Leaf Prefab");
        tools.upgradeHexagon = Prefab("upgrade hexagon");
        // The hexagon has a renderer but no collider, so it never takes part in contacts.
        tools.upgradeHexagon.AddComponent<SpriteRenderer>();
    }

    /// <summary>An enemy left of the path's first node, with the node spawner's move distances.</summary>
    static GameObject Enemy(string name, SimpleMovement pathfinder)
    {
        // x = -9.5 is left of the view's edge at -8.89, so enemies enter from off screen.
        GameObject enemy = Prefab(name, -9.5f, 0.95f);
        var walker = enemy.AddComponent<moving>();
        walker.moveDistancex = 0.72f;
        walker.moveDistancey = 0.375f;
        walker.simpleMovement = pathfinder;
        walker.rb = enemy.AddComponent<Rigidbody2D>();
        // A zero gravity scale stops Engine from adding 0.196 to the downward speed each frame, so
        // the body keeps whatever velocity the scripts give it.
        walker.rb.gravityScale = 0f;
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<SpriteRenderer>();
        return enemy;
    }

    /// <summary>A chemical on row 2 of map 0, its collider baked from a square shape.</summary>
    static GameObject Chemical()
    {
        GameObject chemical = Prefab("Chemical Prefab", -9.5f, -1.3f);
        chemical.AddComponent<chemicalEnemyMovement>();
        chemical.AddComponent<SpriteShapeRenderer>();
        // The four points form a square 0.5 on a side around the chemical's centre.
        chemical.AddComponent<SpriteShapeController>().points = new[]
        {
            new Vector2(-0.25f, -0.25f), new Vector2(0.25f, -0.25f), new Vector2(0.25f, 0.25f), new Vector2(-0.25f, 0.25f)
        };
        chemical.AddComponent<BakeColliderExample>();
        // This box collider keeps the default 1 x 1 size.
        chemical.AddComponent<BoxCollider2D>();
        return chemical;
    }

    /// <summary>Scene 2, game over.</summary>
    public static void GameOver()
    {
        MainCamera();
        var counts = Make("game counts").AddComponent<textUpdateScript>();
        counts.gameKillCount = Text("kills text");
        counts.gameUpgradeCount = Text("upgrades text");
        counts.towersPlacedCount = Text("towers placed text");
        // The button calls ReturnToMenuScreen on the component made in the same line.
        Button("menu button", Make("menu return").AddComponent<returnToMenuCode>().ReturnToMenuScreen);
    }

    /// <summary>Scene 3, TextMeshPro's samples; not in the game's build list.</summary>
    public static void TextMeshProSamples()
    {
        MainCamera();
        var sample = Make("dropdown sample").AddComponent<DropdownSample>();
        // These DropdownSample fields are private, so they are set by name.
        Serialise(sample, "text", Text("text"));
        Serialise(sample, "dropdownWithoutPlaceholder", Make("dropdown without placeholder").AddComponent<TMP_Dropdown>());
        var withPlaceholder = Make("dropdown with placeholder").AddComponent<TMP_Dropdown>();
        // Set to -1 so this dropdown starts with no option chosen, while the other keeps the
        // component's starting value.
        withPlaceholder.value = -1;
        Serialise(sample, "dropdownWithPlaceholder", withPlaceholder);
        Button("button", sample.OnButtonClick);
        InputField("digits", new TMP_DigitValidator());
        InputField("phone", new TMP_PhoneNumberValidator());
    }

    /// <summary>Fills a private [SerializeField] field, as a scene load does.</summary>
    static void Serialise(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static void InputField(string name, TMP_InputValidator validator)
    {
        GameObject field = Make(name);
        field.AddComponent<TextMeshProUGUI>();
        // HostInputField.Type reads the TextMeshProUGUI added on the line before.
        field.AddComponent<HostInputField>().validator = validator;
    }
}
