/*
 * Drives the level scenes: each test starts a level through PlayLevel and then advances time with
 * waits, presses keys, swipes or drags, or moves the cube with PlaceAt or by setting its position.
 * The results are checked on positions, scales and materials, PlayerPrefs, UI texts and the
 * printed analytics and ad lines. The helpers list the obstacles, switch their colliders off so
 * that a run is not stopped, and step time until the dead menu shows. The tests of deaths, revives
 * and replays rely on a fixed order of waits, because several menus and revives only take effect
 * after a delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Each direct child of Obstacles counts as one obstacle; Cast is needed because Transform
    /// enumerates as a non-generic IEnumerable.
    /// </summary>
    static Transform[] Obstacles
    {
        get { return Named("Obstacles").transform.Cast<Transform>().ToArray(); }
    }

    /// <summary>
    /// The physics step collects only enabled colliders, so switching them off lets the cube run or
    /// be placed anywhere without hitting an obstacle.
    /// </summary>
    static void SwitchObstacles(bool on)
    {
        foreach (Transform obstacle in Obstacles)
        {
            obstacle.GetComponent<Collider>().enabled = on;
        }
    }

    /// <summary>
    /// Advances up to 30 seconds in one-second waits, stopping early once the dead menu is active,
    /// and fails if it never appears.
    /// </summary>
    static void RunUntilDead()
    {
        for (int second = 0; second < 30 && !Named("DeadMenu").activeInHierarchy; second++)
        {
            Run("wait 1");
        }
        Assert.True(Named("DeadMenu").activeInHierarchy);
    }

    [Fact]
    public void LevelStartGeneratesTheTrackAndDressesTheCube()
    {
        // Character 3 is stored before play, so the cube, its death particles and its trail are
        // expected to wear the brick materials and mesh.
        PlayerPrefs.SetInt("currentChar", 3);
        PlayLevel(1);
        Assert.Equal(1, Printed("GameAnalytics Start Level1"));
        Assert.True(Obstacles.Length > 15);
        Assert.Contains(Engine.Objects, o => o.name == "Diamond(Clone)");
        // Exactly one of the two wall types is active on the left, and the right side must match
        // it.
        Assert.NotEqual(Named("WallType1L").activeSelf, Named("WallType2L").activeSelf);
        Assert.Equal(Named("WallType1L").activeSelf, Named("WallType1R").activeSelf);
        Assert.Equal("cube_brick_text", Named("PlayerCube").GetComponent<Renderer>().material.name);
        Assert.Equal("cube_brick", Named("PlayerCube").GetComponent<MeshFilter>().mesh.name);
        Assert.Equal("cube_brick_text", Named("DeathParticles").GetComponent<ParticleSystemRenderer>().material.name);
        Assert.Equal("brick_trail", Named("Trail").GetComponent<TrailRenderer>().material.name);
        Assert.Equal("1", Named("CurrentLevelText").GetComponent<Text>().text);
        Assert.Equal("2", Named("NextLevelText").GetComponent<Text>().text);
    }

    [Fact]
    public void RunningMovesTheCubeAndEverythingThatFollowsIt()
    {
        PlayLevel(1);
        // After 2 s the cube is beyond z 10. The score shows z rounded to a whole number and the
        // progress bar shows z / 1527; for example, z 30 gives about 0.0196. The camera trails 6
        // units behind, and the shadow and trail share the cube's z.
        Run("wait 2");
        float z = Player.position.z;
        Assert.True(z > 10f);
        Assert.Equal(z.ToString("0"), Named("ScoreText").GetComponent<Text>().text);
        Assert.Equal(z / 1527f, Named("LevelProgressBar").GetComponent<Slider>().value, 3);
        Assert.Equal(z - 6f, Named("MainCamera").transform.position.z, 3);
        Assert.Equal(z, Named("Shadow").transform.position.z, 3);
        Assert.Equal(z, Named("Trail").transform.position.z, 3);
        Assert.False(Named("EndLevelParticles").activeSelf);
        // One right move puts the cube in the right lane at x 2.5, and the shadow and trail follow
        // it sideways.
        Run("key d", "wait 0.3");
        Assert.Equal(2.5f, Named("Shadow").transform.position.x);
        Assert.Equal(2.5f, Named("Trail").transform.position.x);

        // Placed at z 1351, the cube must turn the end-level particles on within one fixed step.
        PlaceAt(1351f);
        Run("wait 0.02");
        Assert.True(Named("EndLevelParticles").activeSelf);
    }

    [Fact]
    public void KeysChangeLanesWithinTheBoundsJumpAndDuck()
    {
        PlayLevel(2);
        // The lanes are at -2.5, 0 and 2.5. A second right press stays at 2.5, and three left
        // presses from 2.5 stop at -2.5.
        Run("wait 0.2", "key d", "wait 0.3");
        Assert.Equal(2.5f, Player.position.x);
        Run("key d", "wait 0.3");
        Assert.Equal(2.5f, Player.position.x);
        Run("key a", "wait 0.3", "key a", "wait 0.3", "key a", "wait 0.3");
        Assert.Equal(-2.5f, Player.position.x);

        PlaceAt(0f);
        // A jump rises above 1.5 within 0.3 s. After a further press and 1.2 s, the cube is
        // expected back on the ground, with its centre at 0.5.
        Run("key space", "wait 0.3");
        Assert.True(Player.position.y > 1.5f);
        Run("key space", "wait 1.2");
        Assert.Equal(0.5f, Player.position.y, 3);

        PlaceAt(0f);
        // Ducking halves the height to 0.5 and lowers the centre below 0.5; 0.1 s later the cube
        // is expected at full height and on the ground again.
        Run("key s 1.5");
        Assert.Equal(0.5f, Player.localScale.y);
        Assert.True(Player.position.y < 0.5f);
        Run("wait 0.1");
        Assert.Equal(1f, Player.localScale.y);
        Assert.Equal(0.5f, Player.position.y, 3);
    }

    [Fact]
    public void SwipesChangeLanesJumpAndDuck()
    {
        PlayLevel(2);
        // Swipes must act like the keys: right to 2.5, left back to 0, up jumps, and down ducks
        // once the cube has landed.
        Run("wait 0.2", "swipe right", "wait 0.3");
        Assert.Equal(2.5f, Player.position.x);
        Run("swipe left", "wait 0.3");
        Assert.Equal(0f, Player.position.x);
        Run("swipe up", "wait 0.2");
        Assert.True(Player.position.y > 1f);
        PlaceAt(0f);
        Run("wait 1.2", "swipe down");
        Assert.Equal(0.5f, Player.localScale.y);
    }

    [Fact]
    public void SwipeDirectionAndThreshold()
    {
        PlayLevel(2);
        Run("wait 0.2");
        // A 20-unit drag is too short to count, so the lane stays the same.
        Host.Drag(20f, 0f);
        Run("wait 0.3");
        Assert.Equal(0f, Player.position.x);

        // With equal sideways and upward movement (-40, 40), the drag must count as a left swipe
        // and not a jump.
        Host.Drag(-40f, 40f);
        Run("wait 0.3");
        Assert.Equal(-2.5f, Player.position.x);
        Assert.Equal(0.5f, Player.position.y, 3);

        // With upward movement larger by one (50, 51), the drag must count as a jump, leaving x
        // unchanged.
        Host.Drag(50f, 51f);
        Run("wait 0.2");
        Assert.Equal(-2.5f, Player.position.x);
        Assert.True(Player.position.y > 1f);
    }

    [Fact]
    public void TutorialOfTheFirstLevelRunsItsFiveSteps()
    {
        // Obstacles are off so that the run lasts through every step. Status 0 ignores the wrong
        // key, a; d moves it to 1.
        PlayLevel(1);
        SwitchObstacles(false);
        PlayerMovement movement = Find<PlayerMovement>();
        Run("wait 0.2", "key a");
        Assert.Equal(0, movement.tutorialStatus);

        Run("key d");
        Assert.Equal(1, movement.tutorialStatus);
        Assert.True(movement.rightArrowAnim.GetBool("rightDone"));
        // Left right after the right step is ignored; only after a one-second wait does it advance
        // the status to 2.
        Run("key a");
        Assert.Equal(1, movement.tutorialStatus);
        Run("wait 1", "key a");
        Assert.True(Named("LeftArrowTutorial").activeSelf);
        Assert.Equal(2, movement.tutorialStatus);

        // The jump step, 3, must remove the hand and the left-arrow hints.
        Run("key space");
        Assert.Equal(3, movement.tutorialStatus);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "HandTutorial" || o.name == "LeftArrowTutorial");

        Run("wait 1.5");
        // At z 716 the duck step, 4, is expected to show its text within one fixed step, and
        // ducking then completes step 5.
        PlaceAt(716f);
        Run("wait 0.02");
        Assert.Equal(4, movement.tutorialStatus);
        Assert.True(Named("TouchAndHoldTutorialText").activeSelf);
        Run("key s");
        Assert.Equal(5, movement.tutorialStatus);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "TouchAndHoldTutorialText");
    }

    [Fact]
    public void DiamondsAreCollectedCountedAndKept()
    {
        PlayLevel(2);
        Transform diamond = Named("Diamond(Clone)").transform;
        // The cube is put one unit before the diamond in its lane, so 0.1 s of running picks it
        // up: the count goes to 1, the text updates and the diamond object is gone.
        Player.position = new Vector3(diamond.position.x, 0.5f, diamond.position.z - 1f);
        Run("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("diamonds"));
        Assert.Equal("1", Named("DiamondsText").GetComponent<Text>().text);
        Assert.DoesNotContain(Engine.Objects, o => o.transform == diamond);

        // The count must still show in the menu after a scene load, so it is read back from
        // storage.
        SceneManager.LoadScene("Menu");
        Run("wait 0.02");
        Assert.Equal("1", Named("DiamondsText").GetComponent<Text>().text);
    }

    [Fact]
    public void AnObstacleEndsTheRunOneSecondLaterOnce()
    {
        PlayLevel(2);
        PlayerCollision collision = Find<PlayerCollision>();
        // Fixed steps of 0.02 s for at most 1200 frames, that is 24 s, until an obstacle kills the
        // cube.
        for (int frame = 0; frame < 1200 && collision.playerAlive; frame++)
        {
            Run("wait 0.02");
        }
        Assert.False(collision.playerAlive);
        Assert.False(Named("PlayerCube").GetComponent<Renderer>().enabled);
        // The dead menu must wait a second: it is not there at 0.9 s, and it is there by 1.1 s.
        Run("wait 0.9");
        Assert.False(Named("DeadMenu").activeSelf);
        Run("wait 0.2");
        Assert.True(Named("DeadMenu").activeSelf);
        Assert.False(Named("gameplayMenu").activeSelf);
        Assert.Equal(1, Printed("GAME OVER"));

        // A further EndGame call must still leave a single Fail line.
        Find<GameManager>().EndGame();
        Assert.Equal(1, Printed("GameAnalytics Fail Level2"));
    }

    [Fact]
    public void FallingBelowTheTrackEndsTheRun()
    {
        PlayLevel(2);
        // At x 20 there is no track under the cube, so it falls. It is not dead after 0.3 s, and
        // by 0.8 s it is below -1 and dead.
        Player.position = new Vector3(20f, 0.5f, 10f);
        Run("wait 0.3");
        Assert.False(Named("DeadMenu").activeSelf);
        Run("wait 0.5");
        Assert.True(Player.position.y < -1f);
        Assert.True(Named("DeadMenu").activeSelf);
        Assert.Equal(1, Printed("GameAnalytics Fail Level2"));
    }

    [Theory]
    [InlineData(1, "Unity ad shown: rewardedVideo")]
    [InlineData(2, "Rewarded video ad shown")]
    public void RewardedVideoRevivesTheCube(int network, string shown)
    {
        PlayLevel(2);
        RunUntilDead();
        // Finds the smallest seed whose first Range(1, 3), which yields 1 or 2, equals the wanted
        // network. Revive re-seeds with it just before the click so that the draw comes out as
        // that network.
        int seed = 0;
        for (Random.InitState(seed); Random.Range(1, 3) != network; Random.InitState(++seed))
        {
        }
        // A revive must swap the menus back, show and revive the cube, switch every obstacle
        // collider off, and let the cube run more than 10 units in the next second.
        void Revive()
        {
            Random.InitState(seed);
            Run("click rewardedVideo.watchVideo");
            Assert.False(Named("DeadMenu").activeSelf);
            Assert.True(Named("gameplayMenu").activeSelf);
            Assert.True(Named("PlayerCube").GetComponent<Renderer>().enabled);
            Assert.True(Find<PlayerCollision>().playerAlive);
            Assert.All(Obstacles, o => Assert.False(o.GetComponent<Collider>().enabled));
            float z = Player.position.z;
            Run("wait 1");
            Assert.True(Player.position.z > z + 10f);
        }
        Revive();
        Assert.Equal(1, Printed(shown));
        // After 2.1 more seconds, about 3.1 s after the revive, the obstacles must be solid again.
        Run("wait 2.1");
        Assert.All(Obstacles, o => Assert.True(o.GetComponent<Collider>().enabled));

        RunUntilDead();
        Assert.Equal(2, Printed("GameAnalytics Fail Level2"));
        // Only network 2 is expected to allow a second revive. A replay then reloads the level,
        // and a revive after that must leave the gameplay menu of the unloaded scene untouched.
        if (network == 2)
        {
            Revive();
            Assert.Equal(2, Printed(shown));
            RunUntilDead();
            GameObject unloadedMenu = Named("gameplayMenu");
            Run("wait 0.6", "click endGameMenu.replay");
            Assert.Equal(2, Printed("GameAnalytics Start Level2"));
            RunUntilDead();
            Revive();
            Assert.False(unloadedMenu.activeSelf);
        }
    }

    [Fact]
    public void ReplayShowsAnInterstitialEverySecondReplay()
    {
        PlayLevel(2);
        Find<GameManager>().EndGame();
        // PlayLevel already printed one Start line, so a count of 1 shows that a replay clicked at
        // once after EndGame does nothing.
        Run("click endGameMenu.replay");
        Assert.Equal(1, Printed("GameAnalytics Start Level2"));

        // After 0.6 s the replay reloads the level. timesPlayedWithoutAd goes from its
        // first-launch 3 down to 2, and no interstitial is shown.
        Run("wait 0.6", "click endGameMenu.replay");
        Assert.Equal(2, Printed("GameAnalytics Start Level2"));
        Assert.Equal(2, PlayerPrefs.GetInt("timesPlayedWithoutAd"));
        Assert.Equal(0, Printed("Interstitial ad shown"));

        // The next replay shows the interstitial and puts the count back to 3.
        Find<GameManager>().EndGame();
        Run("wait 0.6", "click endGameMenu.replay");
        Assert.Equal(1, Printed("Interstitial ad shown"));
        Assert.Equal(3, PlayerPrefs.GetInt("timesPlayedWithoutAd"));
    }

    [Fact]
    public void HomeDropsTheMusicObjectAndLoadsTheMenu()
    {
        // The music object comes from the menu launch and must survive into the level. Going home
        // must drop it and leave exactly one new music object from the reloaded menu.
        GameObject music = Named("MusicGameObject");
        PlayLevel(2);
        Assert.Contains(music, Engine.Objects);
        Find<GameManager>().EndGame();
        Run("wait 0.1", "click endGameMenu.homeScene");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.DoesNotContain(music, Engine.Objects);
        Assert.Single(Engine.Objects, o => o.name == "MusicGameObject");
    }

    [Fact]
    public void CompletingALevelUnlocksAndLoadsTheNext()
    {
        // Obstacles are off, and z 1525 lies just short of the level length of 1527, so half a
        // second of running completes the level.
        PlayLevel(1);
        SwitchObstacles(false);
        PlaceAt(1525f);
        Run("wait 0.5");
        Assert.Equal(1, Printed("GameAnalytics Complete Level1"));
        Assert.True(Named("LevelCompleteMenu").activeSelf);

        Run("click LevelComplete.LoadNextLevel");
        Assert.Equal("World2", SceneManager.GetActiveScene().name);
        Assert.Equal(2, PlayerPrefs.GetInt("maxLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
    }

    [Fact]
    public void NextLevelKeepsTheHighestUnlockedAndEndsAtFifty()
    {
        // When maxLevel, 10, is above the level just finished, it is kept, and only currentLevel
        // moves on to 4.
        PlayerPrefs.SetInt("maxLevel", 10);
        PlayLevel(3);
        Named("LevelCompleteMenu").GetComponent<LevelComplete>().LoadNextLevel();
        Assert.Equal(10, PlayerPrefs.GetInt("maxLevel"));
        Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));

        // Level 50 is the last, so the next level sends the player to the menu and leaves
        // currentLevel at 50.
        PlayerPrefs.SetInt("currentLevel", 50);
        Named("LevelCompleteMenu").GetComponent<LevelComplete>().LoadNextLevel();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(50, PlayerPrefs.GetInt("currentLevel"));
    }

    [Fact]
    public void ObstaclesAndWallsMove()
    {
        PlayLevel(2);
        // The moving box is expected to slide 3.75 units toward -x in 0.5 s, that is 7.5 units per
        // second. The squeeze and pulse scales must change, with the pulse staying between 0.2 and
        // 2.
        Transform box = Named("moveableBox(Clone)").transform;
        float x = box.position.x;
        float squeeze = Named("Squeeze").transform.localScale.x;
        float pulse = Named("Pulse").transform.localScale.y;
        Run("wait 0.5");
        Assert.Equal(x - 3.75f, box.position.x, 2);
        Assert.NotEqual(squeeze, Named("Squeeze").transform.localScale.x);
        Assert.NotEqual(pulse, Named("Pulse").transform.localScale.y);
        Assert.InRange(Named("Pulse").transform.localScale.y, 0.2f, 2f);

        // Obstacles are off so that the cube can be placed ahead. Reaching z 298 must move Wall2
        // to 630.08, and reaching 928 must move Wall1 to 1241.16.
        SwitchObstacles(false);
        PlaceAt(298f);
        Run("wait 0.2");
        Assert.Equal(630.08f, Named("Wall2").transform.position.z, 2);
        PlaceAt(928f);
        Run("wait 0.2");
        Assert.Equal(1241.16f, Named("Wall1").transform.position.z, 2);

        // In the menu, 31 s of running is expected to leave the menu walls at these z positions.
        SceneManager.LoadScene("Menu");
        Run("wait 31");
        Assert.Equal(1260.16f, Named("MenuWall1").transform.position.z, 2);
        Assert.Equal(630.08f, Named("MenuWall2").transform.position.z, 2);
    }
}
