/*
 * Plays the game through Program.Run one typed command at a time and checks the returned screen
 * text, positions, velocities and the progress held by gameController. Scene objects, PlayerPrefs
 * and Time are static, so tests run one after another and the constructor resets them: it destroys
 * the controller that outlives scene loads, clears saved values, restores timeScale and reopens
 * the main menu. PlayerPrefs.file stays unset, so nothing reaches the disk.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        if (gameController.instance)
        {
            Object.Destroy(gameController.instance.gameObject);
        }
        gameController.instance = null;
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Program.Open();
    }

    static string Run(string line) => Program.Run(line);
    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    static Rigidbody2D Body(string name) => GameObject.Find(name).GetComponent<Rigidbody2D>();
    /// <summary>
    /// Runs one frame per sample and records the position after each, so Track(name, 300) covers
    /// five seconds.
    /// </summary>
    static Vector3[] Track(string name, int frames) => Enumerable.Range(0, frames).Select(_ => { Run("wait 1"); return At(name); }).ToArray();

    [Fact]
    public void SavedProgressStaysInOneController()
    {
        gameController game = gameController.instance;
        Assert.Equal(new[] { 0, 1, 0, 0, 0, 0 }, new[] { game.getCoins(), game.getCurrentLevel(), game.getCompleted(), game.getScore(), game.getHighScore(), game.getLevelScore() });
        // setScore(3), setScore(1) and one addScore give score 2 but high score 3, the largest
        // score seen; two more adds reach 4 and raise it.
        game.setScore(3);
        game.setScore(1);
        game.addScore();
        Assert.Equal((2, 3), (game.getScore(), game.getHighScore()));
        game.addScore();
        game.addScore();
        Assert.Equal(4, game.getHighScore());
        game.setCoins(5);
        Run("click showOptions");
        Run("click returnToMainMenu");
        // Two scene loads later the same controller is still the only one and keeps its coins and
        // high score.
        Assert.Same(game, Assert.Single(Object.FindObjectsOfType<gameController>()));
        Assert.Equal((5, 4), (game.getCoins(), game.getHighScore()));
    }

    [Fact]
    public void MainMenuPlaysOpensTheLevelSelectShowsTheHighScoreAndQuits()
    {
        gameController.instance.setCurrentLevel(2);
        gameController.instance.setScore(7);
        Assert.StartsWith("Level02", Run("click startPlay"));
        Assert.Equal("mainMenu highScoreBoard=7", Run("click backToMainMenu"));
        Assert.Equal("optionsMenu", Run("click showOptions"));
        Run("click returnToMainMenu");
        Run("click closeGame");
        Assert.True(Program.quit);
    }

    [Fact]
    public void LevelSelectHidesTheOpenedLocksAndShowsTheNoticeForThreeSeconds()
    {
        gameController.instance.setCompleted(2);
        Run("click showOptions");
        // Range(2, 6) covers levels 2 to 7; with two levels completed the locks 2L and 3L are gone
        // and 4L to 7L remain.
        Assert.Equal(new[] { false, false, true, true, true, true }, Enumerable.Range(2, 6).Select(i => GameObject.Find(i + "L") != null));
        Run("click showNoticePanel");
        // Counting the click's own frame, 171 frames are 2.85 s and 191 frames about 3.18 s,
        // bracketing three seconds.
        Run("wait 170");
        Assert.NotNull(GameObject.Find("noticePanel"));
        Run("wait 20");
        Assert.Null(GameObject.Find("noticePanel"));
        Assert.StartsWith("Level07", Run("click playLevel7"));
    }

    [Fact]
    public void LockersScoreFinishOpensTheNextLevelAndTheBoardShowsThePickedLevel()
    {
        Assert.Contains("levelBoard=1", Run("click startPlay"));
        Run("enter player locker1");
        Assert.Contains("scoreBoard=2", Run("enter player locker2"));
        Assert.Equal(2, gameController.instance.getHighScore());
        // Finish loads Level02, whose board shows 2, and records level 1 completed with 2 as the
        // level score.
        Assert.StartsWith("Level02 levelBoard=2", Run("hit player Finish"));
        Assert.Equal((1, 2), (gameController.instance.getCompleted(), gameController.instance.getLevelScore()));
        Run("click backToMainMenu");
        Run("click showOptions");
        Assert.StartsWith("Level03 levelBoard=3", Run("click playLevel3"));
        Assert.StartsWith("gameOverMenu", Run("hit player fall"));
    }

    [Fact]
    public void PlayerKeepsTheHighestCompletedLevelBouncesFlipsGravityAndMoves()
    {
        gameController.instance.setCompleted(3);
        Run("click startPlay");
        Run("hit player Finish");
        Assert.Equal(3, gameController.instance.getCompleted());
        Rigidbody2D body = Body("player");
        Run("hit player ground");
        // The contact leaves the vertical speed at 6 and the same frame's gravity subtracts
        // 9.81/60 ≈ 0.164, giving about 5.836; gravityGround gives -3 the same way.
        Assert.Equal(6 - 9.81f / 60, body.velocity.y, 3);
        Run("hit player gravityGround");
        Assert.Equal(-3 - 9.81f / 60, body.velocity.y, 3);
        Run("enter player reverseGravityOn");
        Assert.Equal(-1, body.gravityScale);
        Run("enter player reverseGravityOff");
        Assert.Equal(1, body.gravityScale);
        // Touch x 700 lies in the right half of the 800-pixel screen and 100 in the left half;
        // each command must move the player the matching way.
        foreach (var (command, way) in new[] { ("key right 10", 1), ("key left 10", -1), ("touch 700 240 10", 1), ("touch 100 240 10", -1) })
        {
            float x = At("player").x;
            Run(command);
            Assert.Equal(way, Math.Sign(At("player").x - x));
        }
        float from = At("player").x;
        Run("key right 60");
        Assert.Equal(5.91f, At("player").x - from, 2);
    }

    [Fact]
    public void PauseStopsTheLevelUntilPressedAgainAndBackToMainMenuLeaves()
    {
        Run("click startPlay");
        Run("click playOrPauseGame");
        Vector3 at = At("player");
        Run("key right 30");
        Assert.Equal(at, At("player"));
        Run("click playOrPauseGame");
        Run("key right 30");
        Assert.NotEqual(at, At("player"));
        Assert.StartsWith("mainMenu", Run("click backToMainMenu"));
    }

    [Fact]
    public void GameOverShowsTheScoreAndTheGameOverObjectSendsThePlayerHome()
    {
        Run("click startPlay");
        Run("enter player locker1");
        Assert.Equal("gameOverMenu score=1", Run("hit player Destroyer"));
        Run("click returnToMainMenu");
        Run("click startPlay");
        Assert.StartsWith("mainMenu", Run("hit player gameOver"));
    }

    [Fact]
    public void HazardsDestroyWhatTheyHit()
    {
        Run("click startPlay");
        Vector3 at = At("pelsara");
        Run("hit pelsara Destroyer");
        // Destroyed objects leave the scene list, so Find returns null; the particle clone must
        // appear where pelsara was.
        Assert.Null(GameObject.Find("pelsara"));
        Assert.Equal(at, At("particles(Clone)"));
        Run("enter player spike");
        Assert.Equal(0.6f, Body("spike").gravityScale);
        GameObject.Find("locker1").tag = "Player";
        Run("hit spike locker1");
        Assert.Null(GameObject.Find("locker1"));
    }

    [Fact]
    public void PlatformsFallOnTheSecondLandingSlideOnceLandedOnAndSailToAndFro()
    {
        Run("click startPlay");
        Run("hit player weakPlate");
        // The first landing leaves the plate's gravity at 0; only the second sets it to 0.4.
        Assert.Equal(0, Body("weakPlate").gravityScale);
        Run("hit player weakPlate");
        Assert.Equal(0.4f, Body("weakPlate").gravityScale);
        float y = At("weakPlateTranslate").y;
        Run("hit player weakPlateTranslate");
        Assert.True(At("weakPlateTranslate").y < y);
        Vector3[] boat = Track("boat", 300);
        // 300 frames are five seconds; the boat must reach its end points at x ±2, overshooting by
        // at most 0.1.
        Assert.InRange(boat.Max(p => p.x), 2, 2.1f);
        Assert.InRange(boat.Min(p => p.x), -2.1f, -2);
        Run("click backToMainMenu");
        Run("click startPlay");
        // Back from the menu the level is rebuilt with the plate at its start; with its own tag
        // changed from ground, the same contact must move it up instead of down.
        GameObject.Find("weakPlateTranslate").tag = "Untagged";
        Run("hit player weakPlateTranslate");
        Assert.True(At("weakPlateTranslate").y > y);
    }

    [Fact]
    public void SceneryMovesAndTheCameraFollowsThePlayerSideways()
    {
        Vector3[] bar = Track("bar", 240);
        Assert.InRange(bar.Min(p => p.y), 2.9f, 3);
        Assert.InRange(bar.Max(p => p.y), 6, 6.1f);
        Assert.True(At("square").x < 500);
        Assert.Equal(330, At("square").y);
        Run("click startPlay");
        // The first drop sits at local y 5 under the sky; raising the sky to y 1 makes a local y
        // of 5 differ from a world y of 5, so the replacement, a clone of the disabled template,
        // is checked in the sky's frame once the first drop is gone.
        GameObject.Find("sky").transform.position = new Vector3(0, 1, 0);
        for (int i = 0; i < 300 && GameObject.Find("rain"); i++)
        {
            Run("wait 1");
        }
        GameObject drop = GameObject.Find("rainPrefab(Clone)");
        Assert.Equal(5, drop.transform.localPosition.y);
        Assert.True(drop.GetComponent<Rain>().enabled);
        float x = At("Level").x;
        Run("wait 60");
        Assert.Equal(-1, At("Level").x - x, 2);
        Run("key right 60");
        Run("wait 60");
        Assert.Equal(At("player").x, At("camera").x, 1);
        Assert.Equal(0, At("camera").y, 3);
        Assert.Equal(-10, At("camera").z, 3);
    }

    [Fact]
    public void PelsaraIsPushedOnceJumpsOnContactAndKeepsItsVerticalSpeedInBounds()
    {
        Run("click startPlay");
        Rigidbody2D body = Body("pelsara");
        // Five held frames leave a horizontal speed of 2, the moveForce set in Program.Level.
        Run("key right 5");
        Assert.Equal(2, body.velocity.x);
        Run("hit pelsara ground");
        // The expected 8 before gravity is playerMaxVelocity_y, not the jump of 10.
        Assert.Equal(new Vector2(0, 8 - 9.81f / 60), body.velocity);
        Run("wait 120");
        Assert.InRange(body.velocity.y, -8.2f, -8);
        Run("key left 1");
        // The wait empties Input.before; without it the next "key left 1" would find the key
        // already held and register no key-down.
        Run("wait 1");
        Assert.Equal(-2, body.velocity.x);
        Run("key left 1");
        Run("wait 1");
        Run("key left 1");
        Assert.Equal(-4, body.velocity.x);
    }
}
