/*
 * Checks the hero's rules: the jump count, the gap between jumps and the height limit, damage
 * blocked by the shield and by change mode, the health cap, the token count that starts change
 * mode and its twenty seconds, and the delays between shots. Every test starts from LoadQuietGame.
 * Press, Touch and Step each run one frame, so the gaps below are counted in frames at sixty a
 * second.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void AtMostThreeJumpsWithAGapUntilTheGroundRearmsThemAndNoneFromHigh()
    {
        playerScript player = LoadQuietGame();
        // Each accepted jump adds 22 to velocity.y. The second press comes one frame after the
        // first and is refused; of the presses 5, 9 and 13 frames after the first jump, two count,
        // for three jumps and 66 in all.
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        Assert.Equal(22, player.rigidbody.velocity.y);
        for (int i = 0; i < 3; i++)
        {
            Step(3);
            Press(KeyCode.Space);
        }
        Assert.Equal(66, player.rigidbody.velocity.y);
        Step(10);
        // A fourth jump by touch is refused as well, so the jump button keeps its normal texture.
        Touch("jump");
        Assert.Equal(66, player.rigidbody.velocity.y);
        Assert.Equal(player.jumpNormal, player.jumpGui.texture);
        // Standing on a tile rearms the jumps; of two touches on consecutive frames only one
        // counts, giving 88.
        Place(Find("tileGenerator").GetComponent<groundTileGenerator>().tile1, 0, 0.5f);
        Step();
        Touch("jump");
        Touch("jump");
        Assert.Equal(88, player.rigidbody.velocity.y);
        Assert.Equal(player.jumpNormal, player.jumpGui.texture);
        // Since the ground rearmed the jumps and only one has been taken since, the refusal at y
        // 3.7 comes from the height.
        player.transform.position = new Vector3(0, 3.7f, 0);
        Step(10);
        Press(KeyCode.Space);
        Assert.Equal(88, player.rigidbody.velocity.y);
    }

    [Fact]
    public void ShieldAndChangeModeBlockDamageButStillDestroyTheEnemy()
    {
        playerScript player = LoadQuietGame();
        // The shield keeps health at 3 and shows no hurt overlay, yet the dragon is still
        // destroyed.
        player.isShield = true;
        Place(Spawned("dragonGenerator"));
        Step();
        Assert.Equal(3, playerScript.health);
        Assert.Empty(All("dragon"));
        Assert.Empty(All("hurt"));
        player.isShield = false;
        player.isChangeTex = true;
        Step();
        // With change mode on, a dragon placed at the hero's x costs no health and is still
        // destroyed.
        Place(Spawned("dragonGenerator"), player.transform.position.x + 0.05f, 2);
        Step();
        Assert.Equal(3, playerScript.health);
        Assert.Empty(All("dragon"));
    }

    [Fact]
    public void HealthStopsAtFiveAndTheThirdTokenStartsTwentySecondsOfChangeMode()
    {
        playerScript player = LoadQuietGame();
        playerScript.health = 5;
        // At health 5, a life pickup adds nothing.
        Place(Spawned("lifeGenerator"));
        Step();
        Assert.Equal(5, playerScript.health);
        for (int i = 0; i < 2; i++)
        {
            // Two tokens only raise qi. The third, taken in the same frame as the boss is placed
            // at (8, 4), starts change mode and sets qi back to 0.
            Place(Spawned("changeTexGenerator"));
            Step();
        }
        Assert.Equal(2, playerScript.qi);
        Assert.False(player.isChangeTex);
        Place(Spawned("changeTexGenerator"));
        Place(Spawned("bossGenerator"), 8, 4);
        Step();
        float started = Time.time;
        Assert.True(player.isChangeTex);
        Assert.Equal(0, playerScript.qi);
        // In change mode the hero sits at (5.5, 2) at scale 0.36, the time scale is 1.2 times its
        // level-age value, and the boss loses 0.15 health per frame.
        Seconds(2.5f);
        Assert.Equal(new Vector3(5.5f, 2, 0), player.transform.position);
        Assert.Equal(0.36f, player.transform.localScale.x);
        Assert.Equal(1.2f * (1 + Time.timeSinceLevelLoad / 800), Time.timeScale, 3);
        float health = bossBee.health;
        Step();
        Assert.Equal(health - 0.15f, bossBee.health, 3);
        while (Time.time - started < 19.9f) Step();
        Assert.True(player.isChangeTex);
        Seconds(0.2f);
        Assert.False(player.isChangeTex);
        Assert.Equal(new Vector3(-0.2f, 2, 0), player.transform.position);
    }

    [Fact]
    public void KeyShotsWaitATenthOfASecondAndShieldedShotsHalfASecond()
    {
        playerScript player = LoadQuietGame();
        // A key shot 4 frames after the first, within the six frames of a tenth of a second, is
        // refused, and one 9 frames after the first is taken.
        Press(KeyCode.E);
        Step(3);
        Press(KeyCode.E);
        Assert.Single(All("greenBall"));
        Step(4);
        Press(KeyCode.E);
        Assert.Equal(2, All("greenBall").Count);
        // Shielded shots come in threes. A press 19 frames after a taken one is refused, and one
        // 38 frames after it adds three more, half a second being 30 frames.
        player.isShield = true;
        Seconds(0.6f);
        Press(KeyCode.E);
        Seconds(0.3f);
        Press(KeyCode.E);
        Assert.Equal(3, All("shieldBall").Count);
        Seconds(0.3f);
        Press(KeyCode.E);
        Assert.Equal(6, All("shieldBall").Count);
    }
}
