/*
 * Drives the game level through Play's helpers and checks the hero's running, jumping and
 * shooting, pausing and time scaling, the score text, enemy and boss hits, pickups, death, the
 * HUD, the special power, the spawners, scrolling scenery and screen-based sizing. Most tests
 * start from LoadQuietGame, so only the objects a test places with Place or Spawned meet the hero.
 * Time moves only through Step, Seconds, Press and Touch, and Seconds turns seconds into whole
 * frames at sixty a second. Some tests change a prefab before the game clones it, and expect later
 * clones to carry the change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void TheHeroRunsOnTheGroundJumpsOnSpaceOrTouchAndIsCappedAt3Point8()
    {
        playerScript player = LoadQuietGame();
        Material look = player.renderer.material;
        // Six frames in, the hero shows one of the run frames; six frames later it must show a
        // different one, so the run animation turns over within six frames.
        Step(6);
        Assert.Contains(look.mainTexture, player.playerRunTex);
        Texture first = look.mainTexture;
        Step(6);
        Assert.NotEqual(first, look.mainTexture);
        // The expected velocities add 22 per accepted jump, so 22 here and 44 after the touch mean
        // that both inputs counted as jumps.
        Press(KeyCode.Space);
        Assert.Equal(22, player.rigidbody.velocity.y);
        // The 0.2 s wait, 12 frames, clears the gap that refuses a jump coming right after
        // another.
        Seconds(0.2f);
        Touch("jump");
        Assert.Equal(44, player.rigidbody.velocity.y);
        Assert.Equal(player.jumpGlow, player.jumpGui.texture);
        // Set above the ceiling by hand, the hero is back at y 3.8 after one frame, and in the air
        // it shows jumpTex instead of a run frame.
        player.transform.position = new Vector3(0, 4, 0);
        Step();
        Assert.Equal(3.8f, player.transform.position.y);
        Assert.Equal(player.jumpTex, look.mainTexture);
    }

    [Fact]
    public void TheHeroShootsOneBallOrThreeTurnedShieldBallsThatFlyRightAndAreRemoved()
    {
        playerScript player = LoadQuietGame();
        // A key shot puts one greenBall at the arrow's position; ten frames later the ball is
        // right of x 0.9 and still at height 1.
        Press(KeyCode.E);
        GameObject ball = Find("greenBall");
        Assert.Equal(player.arrowTransform.position, ball.transform.position);
        Step(10);
        Assert.True(ball.transform.position.x > 0.9f);
        Assert.Equal(1f, ball.transform.position.y, 3);
        Seconds(1.5f);
        Assert.Empty(All("greenBall"));
        // With the shield on, one E press makes three shieldBalls, each turned differently, as
        // three distinct rotation.y values show.
        player.isShield = true;
        Step();
        Press(KeyCode.E);
        Assert.Equal(3, All("shieldBall").Select(b => b.transform.rotation.y).Distinct().Count());
        // The prefab's speed of 0 reaches the next clone, so this ball cannot fly off and is
        // removed by age alone: it is still there 2.9 s after the shot and gone by 3.1 s. The
        // one-second wait first clears the shielded shot delay.
        player.greenBall.GetComponent<weaponBall>().speed = 0;
        player.isShield = false;
        Seconds(1);
        Touch("shoot");
        Assert.Equal(player.shootGlow, player.shootGui.texture);
        Seconds(2.9f);
        Assert.Single(All("greenBall"));
        Seconds(0.2f);
        Assert.Empty(All("greenBall"));
    }

    [Fact]
    public void PauseStopsTimeAndTheScoreAndRunningSpeedsTimeUpWithLevelAge()
    {
        LoadQuietGame();
        // The time scale follows 1 + level age / 800; at 1.2 s of level age that gives 1.0015.
        Seconds(1);
        Assert.Equal(1 + Time.timeSinceLevelLoad / 800, Time.timeScale, 3);
        // Each pause touch is followed by one more Step before the check; while paused, the scale
        // is 0 and the score stays the same for a whole second.
        Touch("pause");
        Step();
        Assert.Equal(0, Time.timeScale);
        float frozen = score.Score;
        Seconds(1);
        Assert.Equal(frozen, score.Score);
        Touch("pause");
        Step();
        Assert.True(Time.timeScale > 1);
        Seconds(1);
        Assert.True(score.Score > frozen);
    }

    [Fact]
    public void TheScoreCountsUpWithItsShadowAndNarrowScreensGetTheSmallFont()
    {
        Load(1);
        Seconds(1);
        GUIText text = Find("score").GetComponent<GUIText>();
        // The text is the rounded score followed by three spaces.
        Assert.Equal("SCORE : " + Mathf.RoundToInt(score.Score) + "   ", text.text);
        Assert.True(score.Score > 1);
        Step();
        // One frame later the shadow holds the same text.
        Assert.Equal(text.text, Find("shadowScore").GetComponent<GUIText>().text);
        // At the default width of 800, no font is set. The width is changed before Load(1) so that
        // the new level sees it, and at 600 the level uses the font named small and has no
        // shadowScore.
        Assert.Null(text.font);
        Screen.width = 600;
        Load(1);
        Assert.Equal("small", Find("score").GetComponent<GUIText>().font.name);
        Assert.Empty(All("shadowScore"));
    }

    [Fact]
    public void EnemiesFlyAnimateAndFallToShotsForPoints()
    {
        playerScript player = LoadQuietGame();
        GameObject bee = Place(Spawned("beeGenerator"), 5, 2);
        GameObject dragon = Place(Spawned("dragonGenerator"), 2, 1);
        GameObject fire = Place(Spawned("bossGenerator").GetComponent<bossBee>().fireball, 4, 3);
        Step();
        Assert.StartsWith("bee", bee.renderer.material.mainTexture.name);
        // The texture scales show one twenty-fourth of the bee's texture width and one third of
        // the fireball's.
        Assert.Equal(new Vector2(1f / 24, 1), bee.renderer.material.values["_MainTex scale"]);
        Assert.Equal(new Vector2(1f / 3, 1), fire.renderer.material.values["_MainTex scale"]);
        Texture wing = dragon.renderer.material.mainTexture;
        Seconds(0.2f);
        Assert.NotEqual(wing, dragon.renderer.material.mainTexture);
        // The bee has moved left of its starting x of 5.
        Assert.True(bee.transform.position.x < 5);
        float before = score.Score;
        // Each ball is placed on an enemy, the first at the dragon's x and at height 1, where the
        // dragon was put. One frame removes both enemies and both balls, leaves two explosions and
        // adds 20 points; the range leaves room for up to one point of score from running time.
        Place(player.greenBall, dragon.transform.position.x, 1);
        Place(player.greenBall, bee.transform.position.x, bee.transform.position.y);
        Step();
        Assert.Empty(All("dragon"));
        Assert.Empty(All("bee"));
        Assert.Empty(All("greenBall"));
        Assert.Equal(2, All("explosion").Count);
        Assert.InRange(score.Score - before, 20, 21);
        // A special shot on the fireball removes the fireball but survives, and the total since
        // before reaches 50, so the fireball is worth 30.
        GameObject special = Place(Script<specialPower>().weapon, fire.transform.position.x, fire.transform.position.y);
        special.tag = "greenBallSpecial";
        Step();
        Assert.Empty(All("fireball"));
        Assert.Single(All("specialBall"));
        Assert.InRange(score.Score - before, 50, 51);
        // A dragon placed just right of x -2 is gone after one frame of flight.
        GameObject away = Place(Spawned("dragonGenerator"), -1.99f, 3);
        Step();
        Assert.DoesNotContain(away, Engine.objects);
    }

    [Fact]
    public void TheBossShootsFireballsLosesHealthToShotsAndExplodesAtZero()
    {
        playerScript player = LoadQuietGame();
        // The hero is moved far away so that the boss's fireballs cannot hit it.
        player.transform.position = new Vector3(-10, -10, 0);
        GameObject boss = Place(Spawned("bossGenerator"), 6, 3.5f);
        GUITexture frame = Find("bossFrame").GetComponent<GUITexture>(), bar = Find("bossBar").GetComponent<GUITexture>();
        Assert.Equal(0, frame.color.a);
        // Two frames after appearing, the boss has 32 health and its bar is shown; the bar width
        // is health * 160 / 40, here 128 pixels.
        Step(2);
        Assert.Equal(32, bossBee.health);
        Assert.Equal(1, bar.color.a);
        Assert.Equal(32 * 160 / 40, bar.pixelInset.width);
        Seconds(1);
        // One second later the first fireball lies between x 6.8 and 7.06, and two seconds after
        // that there are two fireballs.
        Assert.InRange(Find("fireball").transform.position.x, 6.8f, 7.06f);
        Seconds(2);
        Assert.Equal(2, All("fireball").Count);
        float before = score.Score;
        // A normal shot takes 1 health and a special shot 2. Unlike on a fireball, the special
        // ball is used up on the boss, and the two hits together bring 40 points.
        Place(player.greenBall, 6, 3.5f);
        Step();
        Assert.Equal(31, bossBee.health);
        Place(Script<specialPower>().weapon, 6, 3.5f).tag = "greenBallSpecial";
        Step();
        Assert.Equal(29, bossBee.health);
        Assert.Empty(All("specialBall"));
        Assert.InRange(score.Score - before, 40, 41);
        // health is a static field, so setting it here acts on the live boss; one frame later the
        // boss is gone, three explosions are present and the bar is hidden again.
        bossBee.health = 0;
        Step();
        Assert.DoesNotContain(boss, Engine.objects);
        Assert.Equal(3, All("explosion").Count);
        Assert.Equal(0, bar.color.a);
    }

    [Fact]
    public void TheHeroIsHurtByEnemiesGainsLivesAndShieldsAndFallsInHoles()
    {
        playerScript player = LoadQuietGame();
        // The dragon goes to Place's default (0, 1), where it meets the hero. The hit costs one of
        // three health points, removes the dragon and shows the hurt overlay for less than 1.1 s.
        Place(Spawned("dragonGenerator"));
        Step();
        Assert.Equal(2, playerScript.health);
        Assert.Empty(All("dragon"));
        Assert.Single(All("hurt"));
        Seconds(1.1f);
        Assert.Empty(All("hurt"));
        // A boss fireball hurts in the same way. A life pickup then gives the point back and a
        // shield pickup turns the shield on, the two pickups together worth 40 points.
        Place(Spawned("bossGenerator").GetComponent<bossBee>().fireball);
        Step();
        Assert.Equal(1, playerScript.health);
        float before = score.Score;
        Place(Spawned("lifeGenerator"));
        Step();
        Assert.Equal(2, playerScript.health);
        Place(Spawned("shieldGenerator"));
        Step();
        Assert.True(player.isShield);
        Assert.Empty(All("shield"));
        Assert.InRange(score.Score - before, 40, 41);
        // The shield runs out within twenty seconds.
        Seconds(20);
        Assert.False(player.isShield);
        // tile5 is the hole: placed under the hero, it drops health below zero in one frame.
        Place(Find("tileGenerator").GetComponent<groundTileGenerator>().tile5, 0, 0.5f);
        Step();
        Assert.True(playerScript.health < 0);
    }

    [Fact]
    public void OnDeathTheHeroFliesUpSpinsSavesTheScoreAndTheScoresLevelLoads()
    {
        playerScript player = LoadQuietGame();
        // A score of 123.2 is saved as 123.
        score.Score = 123.2f;
        playerScript.health = 0;
        // The death frame sends the hero up at 26.4, moves it to z -2.5 and resets the time scale
        // from its level-age value to 1. On the next frame the rotation has changed and the upward
        // velocity is unchanged.
        Step();
        Assert.Equal(26.4f, player.rigidbody.velocity.y, 3);
        Assert.Equal(-2.5f, player.transform.position.z);
        Assert.Equal(123, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, Time.timeScale);
        Quaternion turned = player.transform.rotation;
        Step();
        Assert.NotEqual(turned, player.transform.rotation);
        Assert.Equal(26.4f, player.rigidbody.velocity.y, 3);
        // The collider is off within a second. 157 frames after the death frame no level has been
        // asked for yet, and 169 frames after it the scores level has been.
        Seconds(1);
        Assert.False(player.collider.enabled);
        Seconds(1.6f);
        Assert.Null(Application.levelAsked);
        Seconds(0.2f);
        Assert.Equal("scores", Application.levelAsked);
    }

    [Fact]
    public void TheHudDrawsAHeartPerHealthPointFromTheRightAndATokenIcon()
    {
        playerScript player = LoadQuietGame();
        playerScript.health = 4;
        playerScript.qi = 2;
        Step();
        Rect[] hearts = GUI.drawn.Where(d => d.Value == player.bloodTex).Select(d => d.Key).ToArray();
        // 800 / 7 is integer division and gives 114, so at the default width each heart is 114 /
        // 2.5 = 45.6 pixels. The first heart starts at 754.4 and the fourth at 617.6, laid out
        // from right to left.
        float size = 800 / 7 / 2.5f;
        Assert.Equal(4, hearts.Length);
        Assert.Equal(800 - size, hearts[0].x, 3);
        Assert.Equal(800 - 4 * size, hearts[3].x, 3);
        Assert.Equal(2, GUI.drawn.Count(d => d.Value == player.qiTex));
    }

    [Fact]
    public void EscapeGoesToTheMainMenu()
    {
        LoadQuietGame();
        Press(KeyCode.Escape);
        Assert.Equal("MainMenuMobile", Application.levelAsked);
    }

    [Fact]
    public void TheSpecialPowerFiresSixBigBallsUpTheScreenAndIsReadyEveryTenSeconds()
    {
        LoadQuietGame();
        GUITexture button = Find("specialPower").GetComponent<GUITexture>();
        Assert.Equal(new Rect(-50, 0, 100, 100), button.pixelInset);
        Assert.True(button.color.a > 0);
        // One touch fires six specialBalls tagged greenBallSpecial, scaled to 0.45 and stacked 0.8
        // apart from y 0.8 to 4.8, and it hides the button. A second touch right away fires none,
        // and after ten seconds the button shows again.
        Touch("specialPower");
        GameObject[] balls = All("specialBall").ToArray();
        Assert.Equal(6, balls.Length);
        Assert.All(balls, b => Assert.Equal("greenBallSpecial", b.tag));
        Assert.All(balls, b => Assert.Equal(0.45f, b.transform.localScale.x, 3));
        // Close compares within 0.001, because the stacked heights are float products.
        Assert.Equal(new[] { 0.8f, 1.6f, 2.4f, 3.2f, 4f, 4.8f }, balls.Select(b => b.transform.position.y), new Close());
        Assert.Equal(0, button.color.a);
        Touch("specialPower");
        Assert.Equal(6, All("specialBall").Count);
        Seconds(10);
        Assert.True(button.color.a > 0);
    }

    [Fact]
    public void SpawnersSpawnInTimeCloudsKeepTheirSizeAndEveryTilePickMakesATile()
    {
        Load(1);
        // In the full level, the first cloud comes within 1.1 s at a height between 2.62 and 4 and
        // the first bee by 2.1 s. By 5.1 s there are a second bee, one dragon and one mountain at
        // y 1.9.
        Seconds(1.1f);
        GameObject cloud = Find("cloud");
        Assert.InRange(cloud.transform.position.y, 2.62f, 4);
        Seconds(1);
        Assert.Single(All("bee"));
        Seconds(3);
        Assert.Equal(2, All("bee").Count);
        Assert.Single(All("dragon"));
        Assert.Single(All("mountain"));
        Assert.Equal(1.9f, Find("mountain").transform.position.y);
        CloudGenerator clouds = Script<CloudGenerator>();
        // Fifty more clouds all have scale magnitudes of 2 and 1, with the sign left free, and the
        // cloud generator itself stays at y 2.7.
        for (int i = 0; i < 50; i++) clouds.newOne();
        Assert.All(All("cloud"), c => Assert.Equal(2, System.Math.Abs(c.transform.localScale.x)));
        Assert.All(All("cloud"), c => Assert.Equal(1, System.Math.Abs(c.transform.localScale.y)));
        Assert.Equal(2.7f, clouds.transform.position.y);
        groundTileGenerator tiles = Find("tileGenerator").GetComponent<groundTileGenerator>();
        int before = Engine.objects.Count;
        // Each fresh generator has all five tiles set to tile1, so whichever tile newOne picks is
        // a real one; the hundred calls must add exactly a hundred objects.
        for (int i = 0; i < 100; i++)
        {
            groundTileGenerator first = new GameObject("fresh").AddComponent<groundTileGenerator>();
            first.tile1 = first.tile2 = first.tile3 = first.tile4 = first.tile5 = tiles.tile1;
            first.newOne();
        }
        Assert.Equal(before + 100, Engine.objects.Count);
        int holes = All("tile5").Count;
        // A thousand picks from the real generator must make between 1 and 75 holes, so tile5
        // comes up, but rarely.
        for (int i = 0; i < 1000; i++) tiles.newOne();
        Assert.InRange(All("tile5").Count - holes, 1, 75);
    }

    [Fact]
    public void SceneryScrollsAndIsRemovedTheSunTurnsAndExplosionsPlayOut()
    {
        playerScript player = LoadQuietGame();
        GameObject cloud = Place(Spawned("cloudGenerator"), -7.2f, 3);
        GameObject mountain = Place(Find("mountainGenerator").GetComponent<backmoutionGenerator>().backprefab, -19.2f, 1.9f);
        Transform sun = Find("sun").transform;
        Quaternion start = sun.rotation;
        Step();
        // In one frame, a sixtieth of a second, the cloud moves 1/60 of a unit left and the
        // mountain 0.5/60.
        Assert.Equal(-7.2f - 1f / 60, cloud.transform.position.x, 4);
        Assert.Equal(-19.2f - 0.5f / 60, mountain.transform.position.x, 4);
        // After ten frames the sun has turned 5 degrees about z from its start.
        Step(9);
        Assert.Equal((start * Quaternion.Euler(0, 0, 5)).z, sun.rotation.z, 4);
        Seconds(0.3f);
        Assert.DoesNotContain(cloud, Engine.objects);
        Assert.DoesNotContain(mountain, Engine.objects);
        // An explosion starts on explosion0. After eleven frames it has drifted left by more than
        // half a unit and shows explosion2, and 0.3 s later it is gone.
        GameObject boom = Place(player.explosion, 0, 3);
        Step();
        Assert.Equal("explosion0", boom.renderer.material.mainTexture.name);
        Step(10);
        Assert.True(boom.transform.position.x < -0.5f);
        Assert.Equal("explosion2", boom.renderer.material.mainTexture.name);
        Seconds(0.3f);
        Assert.DoesNotContain(boom, Engine.objects);
        // With the prefab's animationSpeed at 0, the clone is still removed, between 1.9 and 2.1 s
        // after it is placed.
        player.explosion.GetComponent<explosionPlay>().animationSpeed = 0;
        boom = Place(player.explosion, 0, 3);
        Seconds(1.9f);
        Assert.Contains(boom, Engine.objects);
        Seconds(0.2f);
        Assert.DoesNotContain(boom, Engine.objects);
    }

    [Fact]
    public void ButtonsBarsAndOverlaysAreSizedFromTheScreen()
    {
        // The screen size is set before loading, and the expected insets are those for 1500 by
        // 900.
        Screen.width = 1500;
        Screen.height = 900;
        playerScript player = LoadQuietGame();
        Assert.Equal(new Rect(0, 0, 300, 200), player.jumpGui.pixelInset);
        Assert.Equal(new Rect(-300, 0, 300, 200), player.shootGui.pixelInset);
        Assert.Equal(new Rect(0, 0, 136, 136), player.pauseGui.pixelInset);
        Rect frame = Find("bossFrame").GetComponent<GUITexture>().pixelInset, bar = Find("bossBar").GetComponent<GUITexture>().pixelInset;
        Assert.Equal(new[] { 250, 30, 25, 250, 300 / 10.5f }, new[] { frame.width, frame.height, bar.x, bar.width, bar.height }, new Close());
        // A sleepTimeout of -1 is Unity's value for never letting the screen sleep.
        Assert.Equal(-1, Screen.sleepTimeout);
        // After its first frame, the hurt overlay covers the whole screen.
        GameObject hurt = Place(player.hurtPrefab);
        Step();
        Assert.Equal(new Rect(0, 0, 1500, 900), hurt.GetComponent<GUITexture>().pixelInset);
    }

    /// <summary>
    /// Treats floats within 0.001 of each other as equal; GetHashCode gives 0 for every value, so
    /// any two values it calls equal also hash alike.
    /// </summary>
    class Close : System.Collections.Generic.IEqualityComparer<float>
    {
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.001f; }

        public int GetHashCode(float f) { return 0; }
    }
}
