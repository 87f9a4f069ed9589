// The levels that the code asks for, built the way a scene would set them up: the real script
// classes of src/ on the fewest objects that set each script going. Textures, fonts and materials are
// blank placeholders; prefabs are objects kept out of the level that the scripts instantiate.
using UnityEngine;

public static class Levels
{
    // The level now loaded, as it was asked for.
    public static object current;

    // Empties the level and builds the one asked for, by number or name; false for a level that is
    // not in the project.
    public static bool Load(object level)
    {
        // Emptying first removes the last level's objects, pending Invoke calls, removals and
        // contacts, and resets levelAsked; without the reset, Player.Frame would see the old
        // request and load the level again every frame.
        Engine.Clear();
        // Set before the switch, so a level that is not in the project is still recorded as
        // current.
        current = level;
        // Switching on the text lets the int that LoadLevel(int) stores and the name reach the
        // same case: 0 and "MainMenuMobile" both give the main menu, while "scores" is reached
        // only by its name.
        switch (level.ToString())
        {
            case "0":
            case "MainMenuMobile":
                MainMenu();
                return true;
            case "1":
            case "GamePlay":
                GamePlay();
                return true;
            case "scores":
                Scores();
                return true;
        }
        return false;
    }

    // On the menus, world x and y are screen pixels, as the stand-in's camera maps them.
    static void MainMenu()
    {
        string[] names = { "playGame", "More", "Exit" };
        // Three 200 by 80 buttons at x 400, with y stepping down by 100: playGame at 300, More at
        // 200, Exit at 100.
        for (int i = 0; i < names.Length; i++) Button<clickableButton>(names[i], 400, 300 - i * 100);
        Menu();
    }

    static void Scores()
    {
        // The two TextMesh objects are added to the level themselves, so Program can find their
        // texts among Engine.objects once the scores level has run.
        displayScore display = Add("displayScore").AddComponent<displayScore>();
        display.presentScore = Add("presentScore").AddComponent<TextMesh>();
        display.bestScore = Add("bestScore").AddComponent<TextMesh>();
        // Both buttons carry the same goonButton script and differ only in name and position.
        Button<goonButton>("goOnGame", 250, 100);
        Button<goonButton>("backGame", 550, 100);
        Menu();
    }

    /// <summary>
    /// A button is added to the level, so Player.Touch can find it by name, and it has a Collider,
    /// so Touch sends it OnMouseDown and Physics.Raycast can hit its box; for playGame the box
    /// spans x 300 to 500 and y 260 to 340.
    /// </summary>
    static void Button<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        GameObject button = Add(name, x, y, 200, 80);
        button.AddComponent<T>();
        button.AddComponent<Collider>();
    }

    static void Menu()
    {
        // The camera sits on the menu object itself and maps screen points to world x and y one to
        // one, which is why the buttons are placed in pixels.
        GameObject menu = Add("menu");
        mainMenuScript script = menu.AddComponent<mainMenuScript>();
        script.cam = menu.AddComponent<Camera>();
        script.helpTexture = new Texture2D { name = "help" };
        script.displayLoading = false;
    }

    // Screen buttons are placed as fractions of the screen; the rest in world units, the hero near x 0.
    static void GamePlay()
    {
        // The hero is 0.18 units square at (0, 1), with the tag "Player".
        GameObject hero = Add("hero", 0, 1, 0.18f, 0.18f);
        hero.tag = "Player";
        hero.AddComponent<MeshRenderer>();
        hero.AddComponent<Collider>();
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<AudioSource>();
        playerScript player = hero.AddComponent<playerScript>();
        player.playerRunTex = Textures("run", 6);
        player.jumpTex = Texture("jump");
        player.changeTex = Textures("change", 4);
        player.bloodTex = Texture("heart");
        player.qiTex = Texture("token");
        player.animationSpeed = 10;
        // The arrow is 0.2 units ahead of the hero; the specialPower object takes its rotation
        // further down.
        player.arrowTransform = Add("arrow", 0.2f, 1).transform;
        player.arrowTransform.rotation = Quaternion.Euler(0, 90, 0);
        // The assignment inside the call stores the normal texture and shows it in one step; pause
        // starts on its glow texture instead, with the normal one kept aside.
        player.jumpGui = Gui("jump", 0, 0, player.jumpNormal = Texture("jumpNormal"));
        player.jumpGlow = Texture("jumpGlow");
        player.shootGui = Gui("shoot", 1, 0, player.shootNormal = Texture("shootNormal"));
        player.shootGlow = Texture("shootGlow");
        player.pauseGui = Gui("pause", 0.9f, 0.85f, player.pauseGlow = Texture("pauseGlow"));
        player.pauseNormal = Texture("pauseNormal");
        player.sheildRender = Add("heroShield", 0, 1).AddComponent<MeshRenderer>();
        // One explosion prefab, made outside the level, is shared by the hero, every enemy and the
        // solid pickups.
        player.explosion = Explosion();
        player.greenBall = Ball("greenBall");
        player.shieldBall = Ball("shieldBall");
        // Made without Add, so it stays out of the level as a prefab that the player script can
        // instantiate.
        GameObject hurt = Make("hurt", 0, 0, 1, 1);
        hurt.AddComponent<GUITexture>().texture = Texture("hurt");
        hurt.AddComponent<strechGuiTextureTofullScreen>();
        player.hurtPrefab = hurt;

        GameObject scoreText = Add("score", 0.02f, 0.95f);
        scoreText.AddComponent<GUIText>();
        scoreText.AddComponent<score>();
        scoreGUIFontChange font = scoreText.AddComponent<scoreGUIFontChange>();
        font.smallFont = new Font { name = "small" };
        font.smallFontMaterial = new Material { name = "small" };
        // The shadow sits 0.001 of the screen right of and below the score.
        GameObject shadow = Add("shadowScore", 0.021f, 0.949f);
        shadow.AddComponent<GUIText>();
        shadow.AddComponent<shadowScore>().text = scoreText.GetComponent<GUIText>();
        scalingUI scaling = Add("scalingUI").AddComponent<scalingUI>();
        scaling.leftGui = player.jumpGui;
        scaling.rightGui = player.shootGui;
        scaling.upGui = player.pauseGui;
        GameObject special = Add("specialPower", 0.5f, 0.02f);
        special.transform.rotation = player.arrowTransform.rotation;
        special.AddComponent<GUITexture>().texture = Texture("specialPower");
        specialPower power = special.AddComponent<specialPower>();
        // Both weapon fields get the same ball prefab.
        power.weapon = power.weapon2 = Ball("specialBall");
        GameObject bossFrame = Add("bossFrame", 0.4f, 0.9f);
        bossFrame.AddComponent<GUITexture>();
        bossFrame.AddComponent<bossBeehealthDisplay>().healthbar = Gui("bossBar", 0.4f, 0.9f, Texture("bar"));
        Add("sun", -3, 4, 2, 2).AddComponent<rotateSun>();

        GameObject bee = Prefab("bee", 0.8f, 0.8f, "enemy", true);
        beeEnemy bees = bee.AddComponent<beeEnemy>();
        bees.flyingSpeed = -2;
        bees.varies = 1;
        bees.explosion = player.explosion;
        bees.beeTexturesPack = Textures("bee", 3);
        // Generator arguments are position x and y, then instantiateSpeed and startDelay: here x
        // 9, y 1.5, 3 and 2.
        Generator<enemyGenerator>("beeGenerator", 9, 1.5f, 3, 2).prefab1 = bee;
        GameObject dragon = Prefab("dragon", 0.8f, 0.6f, "enemy", false);
        dragonEnemy dragons = dragon.AddComponent<dragonEnemy>();
        dragons.enemyTex = Textures("dragon", 4);
        dragons.runSize = 3;
        dragons.animationSpeed = 8;
        dragons.runSpeed = -1.5f;
        dragons.explosion = player.explosion;
        Generator<PrefabGenerator>("dragonGenerator", 9, 1, 7, 5).prefab1 = dragon;
        // Unlike the other enemies, the boss keeps the default tag "Untagged".
        GameObject boss = Prefab("boss", 1.2f, 1.2f, "Untagged", true);
        bossBee bosses = boss.AddComponent<bossBee>();
        bosses.beeTexturesPack = Textures("boss", 2);
        bosses.explosion = player.explosion;
        // The fireball prefab is made here and stored on the boss in the same assignment.
        GameObject fire = bosses.fireball = Prefab("fireball", 0.5f, 0.5f, "enemy", true);
        fireball fires = fire.AddComponent<fireball>();
        fires.flyingSpeed = -3;
        fires.explosion = player.explosion;
        Generator<PrefabGenerator>("bossGenerator", 6, 1.1f, 1000, 20).prefab1 = boss;
        // Only the life pickup is a trigger; shield and changeTex are solid and also carry a
        // soundScript.
        Pickup("life", true, 11, 4, player.explosion);
        Pickup("shield", false, 13, 8, player.explosion);
        Pickup("changeTex", false, 5, 6, player.explosion);

        GameObject cloud = Make("cloud", 0, 0, 2, 1);
        cloud.AddComponent<MeshRenderer>();
        cloud.AddComponent<moveObject>().speed = 1;
        Generator<CloudGenerator>("cloudGenerator", 9, 2.7f, 4, 1).prefab1 = cloud;
        // The fifth tile, tagged "deathHole", is the only trigger tile, as Tile decides from the
        // tag.
        groundTileGenerator tiles = Generator<groundTileGenerator>("tileGenerator", 9, 0.5f, 1, 0);
        tiles.tile1 = Tile("tile1", "ground");
        tiles.tile2 = Tile("tile2", "ground");
        tiles.tile3 = Tile("tile3", "ground");
        tiles.tile4 = Tile("tile4", "ground");
        tiles.tile5 = Tile("tile5", "deathHole");
        GameObject mountain = Make("mountain", 0, 0, 6, 3);
        mountain.AddComponent<MeshRenderer>();
        mountain.AddComponent<backmoveScript>();
        // This generator is set up with Add directly rather than Generator, so neither
        // instantiateSpeed nor startDelay is set on it.
        Add("mountainGenerator", 12, 1.9f).AddComponent<backmoutionGenerator>().backprefab = mountain;
    }

    /// <summary>
    /// Its position counts as a fraction of the screen in HitTest and Player.Middle; the inset is
    /// left as the default Rect, so Middle of shoot at (1, 0) on an 800 by 480 screen is (800, 0).
    /// </summary>
    static GUITexture Gui(string name, float x, float y, Texture texture)
    {
        GUITexture gui = Add(name, x, y).AddComponent<GUITexture>();
        gui.texture = texture;
        return gui;
    }

    static GameObject Explosion()
    {
        GameObject explosion = Make("explosion", 0, 0, 1, 1);
        explosion.AddComponent<MeshRenderer>();
        explosionPlay play = explosion.AddComponent<explosionPlay>();
        play.animationTextures = Textures("explosion", 5);
        play.animationSpeed = 10;
        return explosion;
    }

    static GameObject Ball(string name)
    {
        // Every ball carries the tag "greenBall", whatever its name, and is a solid collider.
        GameObject ball = Prefab(name, 0.3f, 0.3f, "greenBall", false);
        ball.AddComponent<weaponBall>().speed = 6;
        return ball;
    }

    // A scrolling pickup, spawned at the hero's height.
    static void Pickup(string tag, bool trigger, float every, float startDelay, GameObject explosion)
    {
        GameObject pickup = Prefab(tag, 0.5f, 0.5f, tag, trigger);
        pickup.AddComponent<moveObject>().speed = 2;
        if (!trigger) pickup.AddComponent<soundScript>().explosion = explosion;
        // The generator is named after the tag, e.g. "lifeGenerator", at x 9, y 1.
        Generator<PrefabGenerator>(tag + "Generator", 9, 1, every, startDelay).prefab1 = pickup;
    }

    static GameObject Tile(string name, string tag)
    {
        GameObject tile = Prefab(name, 2, 1, tag, tag == "deathHole");
        tile.AddComponent<moveObject>().speed = 2;
        return tile;
    }

    /// <summary>
    /// The two fields are found by name through reflection, so T needs public fields named
    /// instantiateSpeed and startDelay, typed float because the values are passed boxed as floats;
    /// a type without them throws here.
    /// </summary>
    static T Generator<T>(string name, float x, float y, float every, float startDelay) where T : MonoBehaviour, new()
    {
        T generator = Add(name, x, y).AddComponent<T>();
        typeof(T).GetField("instantiateSpeed").SetValue(generator, every);
        typeof(T).GetField("startDelay").SetValue(generator, startDelay);
        return generator;
    }

    static GameObject Prefab(string name, float width, float height, string tag, bool trigger)
    {
        // Built with Make, not Add, so it stays out of Engine.objects: it gets no Start or Update,
        // no contacts and no touches, and only the clones made by Instantiate join the level.
        GameObject prefab = Make(name, 0, 0, width, height);
        prefab.tag = tag;
        prefab.AddComponent<MeshRenderer>();
        prefab.AddComponent<Collider>().isTrigger = trigger;
        return prefab;
    }

    /// <summary>
    /// The only way an object made here enters the level that Engine runs.
    /// </summary>
    static GameObject Add(string name, float x = 0, float y = 0, float width = 1, float height = 1)
    {
        GameObject o = Make(name, x, y, width, height);
        Engine.objects.Add(o);
        return o;
    }

    static GameObject Make(string name, float x, float y, float width, float height)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        // Width and height become the scale, which Engine.Box uses as the collider's box around
        // the position.
        o.transform.localScale = new Vector3(width, height, 1);
        return o;
    }

    static Texture Texture(string name)
    {
        // A texture that carries only a name; Player.Shows counts drawn textures by that name.
        return new Texture2D { name = name };
    }

    static Texture[] Textures(string name, int count)
    {
        Texture[] textures = new Texture[count];
        // Names get their index appended: Textures("run", 6) gives run0 to run5.
        for (int i = 0; i < count; i++) textures[i] = Texture(name + i);
        return textures;
    }
}
