/*
 * Drives the game end to end through text commands: each test starts from a fresh engine, a fresh
 * main menu and its own preferences file, clicks, presses keys, waits and touches objects by name,
 * then checks the scene, PlayerPrefs, component fields and the text that Game.Screen renders. The
 * static helpers below look objects up again on every call, so they always see the objects of the
 * scene that is open at that moment.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, then the rules they rest on, all through the scenes that
// example/ builds and the commands that it takes.
public class GameTests
{
    /// <summary>
    /// Runs before every test, so every test gets a new preferences file with a random name and
    /// starts at the main menu with nothing saved from another test.
    /// </summary>
    public GameTests()
    {
        // The variable must be set before Reset and Start so that anything saved during the test
        // goes to this file and nothing earlier can be read back from it.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        Engine.Reset();
        Game.Start();
    }

    /// <summary>
    /// Sends each command to Game.Run one after another, in the order given; a "frame" or "wait" is
    /// a step of the game, not real time.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (var command in commands) Game.Run(command);
    }

    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Looked up on each use: after a restart, the Logic from before is destroyed and this returns
    /// the new one, which the escape-and-restart test relies on.
    /// </summary>
    static Logic Logic => Object.FindObjectOfType<Logic>();
    static PlayerManager Player(string name) => GameObject.Find(name).GetComponent<PlayerManager>();

    // A bullet of the scene's own touches the target.
    static void Hit(string target)
    {
        // The clone is named "BulletRight(Clone)", the name that the touch command below uses to
        // find it; it counts as a bullet of the player's own scene.
        Object.Instantiate(Player("Player1").bulletRight, Vector3.zero, Quaternion.identity);
        Run($"touch {target} BulletRight(Clone)");
    }

    /// <summary>
    /// Swaps Console.Out for a buffer while the action runs and restores it in finally, so output
    /// still goes back to the real console if an assertion inside the action throws.
    /// </summary>
    static string Capture(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Theory]
    [InlineData(0, 4, true)]
    [InlineData(1, 2, true)]
    [InlineData(2, 0, false)]
    public void NewGameSavesTheDefaultsAndGivesLivesByDifficulty(int difficulty, int lives, bool freeFriendlyFire)
    {
        // Difficulty 0, 1 and 2 give 4, 2 and 0 lives, and only the two easier levels start with
        // the free friendly fire.
        Run($"click MainMenu.PlayGame {difficulty}");
        Assert.Equal("Story_mode", Scene);
        Assert.Equal((3, 8f, 33f, 0, difficulty), (PlayerPrefs.GetInt("AmmoUpgrade"), PlayerPrefs.GetFloat("SpeedUpgrade"),
            PlayerPrefs.GetFloat("JumpUpgrade"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Difficulty")));
        Assert.Equal((lives, freeFriendlyFire), (Logic.totalLife, Logic.firstFreindlyFire));
        Assert.Contains($"Total lives: {lives}", Game.Screen());
    }

    [Fact]
    public void ContinueDoesNothingBeforeANewGameThenOpensTheSavedGame()
    {
        // Before any game has been saved, Continue stays on the main menu.
        Run("click MainMenu.ContinueGame");
        Assert.Equal("MAINMENU", Scene);
        Run("click MainMenu.PlayGame 1");
        (Logic.currentWave, Logic.pickupsCollected, Logic.currency) = (2, Logic.pickupsGoal, 300);
        // The frame ends wave 2, since the pickups goal has been reached, so the saved wave is 3;
        // the jump upgrade raises jumpForce from 33 to 40 before Quit saves.
        Run("frame", "click Logic.IncreaseJumpForce", "click Logic.Quit", "click MainMenu.ContinueGame");
        Assert.Equal("Story_mode", Scene);
        var player = Player("Player2");
        Assert.Equal((3, 2, 300), (Logic.currentWave, Logic.totalLife, Logic.currency));
        Assert.Equal((3, 3, 8f, 40f), (player.magazineCapacity, player.ammoAmmount, player.speed, player.jumpForce));
        Assert.Contains("Score: 300", Game.Screen());
    }

    [Fact]
    public void QuitClosesTheGame()
    {
        Run("click MainMenu.QuitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheVolumeIsSavedAndOpensTheSliderAndTheGameMusic()
    {
        // The slider shows 0.025 when no volume has been saved.
        Assert.Contains("volume slider: 0.025", Game.Screen());
        Run("slide 0.5");
        Assert.Equal((0.5f, 0.5f), (PlayerPrefs.GetFloat("MusicVolume"), Object.FindObjectOfType<AudioChanger>().audioSrc.volume));
        // The constructor does not run again here, so the PLAYERPREFS_FILE variable still names
        // the same file and the 0.5 saved above is read back.
        Engine.Reset();
        Game.Start();
        Assert.Equal(0.5f, Object.FindObjectOfType<Slider>().value);
        Run("click MainMenu.PlayGame 0");
        Assert.Equal(0.5f, Logic.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void SoundsPlayByNameAndOnlyTheFirstAudioManagerLivesOn()
    {
        var first = AudioManager.instance;
        var output = Capture(() => Run("click AudioManager.Play Shoot", "click AudioManager.Play Nope"));
        Assert.Contains("AudioSource plays Shoot", output);
        Assert.Contains("Warning: Sound: Nope finns inte!", output);
        // Going into the game and back to the menu must leave only the first AudioManager, the one
        // that existed before the trip.
        Run("click MainMenu.PlayGame 0", "click Logic.Quit");
        Assert.Equal("MAINMENU", Scene);
        Assert.Same(first, Assert.Single(Object.FindObjectsOfType<AudioManager>()));
    }

    [Fact]
    public void PlayersMoveWithTheirOwnKeysAndJumpOnlyFromTheGround()
    {
        Run("click MainMenu.PlayGame 0", "frame right d");
        Transform one = GameObject.Find("Player1").transform, two = GameObject.Find("Player2").transform;
        // One frame with "right" moves Player1 and one with "d" moves Player2, each by its own
        // key.
        Assert.Equal((-1.2f, 2.8f), (one.position.x, two.position.x));
        Run("frame up");
        var body = one.GetComponent<Rigidbody2D>();
        Assert.True(one.position.y > -2.5f && body.velocity.y > 20);
        // The "up" in the second frame is pressed in the air, so it must not add a jump: the
        // upward speed only falls under gravity.
        Run("frame", "frame up");
        Assert.True(body.velocity.y < 5);
        Run("wait 10");
        Assert.Equal(-2.5f, one.position.y, 3);
        // Called directly on the ground: the jump sets the upward speed to jumpForce, 33 by
        // default, while the sideways speed stays below 10.
        Player("Player1").Move(1, false, true);
        Assert.InRange(body.velocity.x, 0.1f, 9.9f);
        Assert.Equal(33f, body.velocity.y, 3);
    }

    [Fact]
    public void EachShotFiresBothWaysUntilTheReloadFillsTheMagazine()
    {
        Run("click MainMenu.PlayGame 0", "frame ,");
        Assert.Contains("P1Ammo: \"P1 Ammo: 2\"", Game.Screen());
        var bullet = GameObject.Find("BulletRight(Clone)");
        // Touching the other bullet does not stop this one: after a frame and a touch it is 3 to
        // the right of where Player1 started at -1.2.
        Run("frame", "touch BulletRight(Clone) BulletLeft(Clone)");
        Assert.Equal(-1.2f + 3, bullet.transform.position.x, 3);
        // With BulletKillPlayer added, the same touch destroys the bullet; the destroyed object
        // then tests false.
        bullet.AddComponent<BulletKillPlayer>();
        Run("touch BulletRight(Clone) BulletLeft(Clone)");
        Assert.False(bullet);
        // Shots after the magazine is empty start the reload text; it is still there after 27
        // waited steps and gone one frame later, when the magazine is full again with 3.
        Run("frame ,", "frame", "frame ,", "frame", "frame ,");
        Assert.Contains("P1 Ammo: 0", Game.Screen());
        Assert.Contains("ReloadText", Game.Screen());
        Run("wait 27");
        Assert.Contains("ReloadText", Game.Screen());
        Run("frame");
        Assert.DoesNotContain("ReloadText", Game.Screen());
        Assert.Contains("P1 Ammo: 3", Game.Screen());
        Assert.DoesNotContain("Bullet", Game.Screen());
    }

    [Fact]
    public void AHitCostsASharedLifeThenThreeSecondsOfInvincibility()
    {
        // "wait 31" brings the first wave, which the zombie touching Player1 belongs to; one hit
        // takes the shared total from 4 to 3.
        Run("click MainMenu.PlayGame 0", "wait 31", "touch ZombieStandard(Clone) Player1");
        Assert.Contains("Total lives: 3", Game.Screen());
        Assert.Contains("InvincibleText", Game.Screen());
        // Both further touches fall within the invincibility, so the total stays 3; it lifts after
        // the 30 waited steps counted from the first hit.
        Run("touch ZombieStandard(Clone) Player1", "wait 10", "touch ZombieStandard(Clone) Player1");
        Assert.Equal(3, Logic.totalLife);
        Run("wait 20");
        Assert.DoesNotContain("InvincibleText", Game.Screen());
        Run("touch ZombieStandard(Clone) Player2");
        Assert.Equal(2, Logic.totalLife);
    }

    [Fact]
    public void FriendlyFireIsFreeOnceAndBelowZeroLivesTheGameStops()
    {
        // At difficulty 1 there are 2 lives, and Player1's first bullet into Player2 costs none of
        // them and only shows the friendly fire text.
        Run("click MainMenu.PlayGame 1", "frame ,", "touch BulletRight(Clone) Player2");
        Assert.Equal(2, Logic.totalLife);
        Assert.Contains("Friendly fire!", Game.Screen());
        Run("wait 49");
        Assert.DoesNotContain("Friendly fire!", Game.Screen());
        // Each wait of 30 steps outlasts the invincibility, so each of the two later hits costs a
        // life: 2, 1, 0.
        Run("frame ,", "touch BulletRight(Clone) Player2", "wait 30", "frame ,", "touch BulletRight(Clone) Player2", "wait 30");
        Assert.Equal(0, Logic.totalLife);
        Assert.Contains("open menus: none", Game.Screen());
        // At 0 lives the game goes on; only the next hit stops time, tips the player over and
        // opens the dead menu.
        Hit("Player1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotEqual(0f, Player("Player1").transform.localRotation.eulerAngles.z);
        Assert.Contains("open menus: dead", Game.Screen());
        Assert.Contains("Total lives: 0", Game.Screen());
    }

    [Fact]
    public void WavesComeFromBothSidesAndABulletKillsAnEnemy()
    {
        Run("click MainMenu.PlayGame 0", "wait 31");
        var enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, enemies.Length);
        Assert.All(enemies, e => Assert.Equal("ZombieStandard(Clone)", e.name));
        // One enemy faces each way, turned 0 and 180 degrees around y, one for each side.
        Assert.Equal(new[] { 0f, 180f }, enemies.Select(e => e.transform.localRotation.eulerAngles.y).OrderBy(y => y));
        var left = enemies.Single(e => e.transform.position.x < 0).transform;
        float x = left.position.x;
        Run("frame");
        // Each frame moves the left enemy 0.2 along x, towards the middle.
        Assert.Equal(x + 0.2f, left.position.x, 3);
        Hit(left.name);
        Assert.Equal(("Dead", 90f), (left.gameObject.tag, left.localRotation.eulerAngles.z));
        Assert.Null(GameObject.Find("BulletRight(Clone)"));
        // The dead enemy still lies there through 29 waited steps and is destroyed on the next
        // frame.
        Run("wait 29");
        Assert.True(left);
        Run("frame");
        Assert.False(left);
        var right = enemies.Single(e => e.transform.position.x > 0);
        // Two bullets touch the right enemy before a frame runs, and it is dead after that frame.
        for (int i = 0; i < 2; i++)
            Engine.Touch(right, Object.Instantiate(Player("Player1").bulletRight, Vector3.zero, Quaternion.identity));
        Run("frame");
        Assert.Equal("Dead", right.tag);
    }

    [Fact]
    public void HelmetTakesThreeHitsTheMiniRunsAtThePlayerAndSpeedComesBackEachWave()
    {
        Run("click MainMenu.PlayGame 0");
        var helmet = Object.Instantiate(Logic.enemyList[1], new Vector3(-6, -2, 0), Quaternion.identity);
        var mini = Object.Instantiate(Logic.enemyList[2], new Vector3(6, -2.7f, 0), Quaternion.identity);
        var standard = Object.Instantiate(Logic.enemyList[0], new Vector3(-7, -2, 0), Quaternion.identity);
        Run("frame");
        // The first hit stops the helmet child's body from moving, the second lets it move again,
        // and the third kills the zombie.
        Hit("ZombieHelmet(Clone)");
        Assert.False(helmet.transform.GetChild(0).GetComponent<Rigidbody2D>().simulated);
        Hit("ZombieHelmet(Clone)");
        Assert.True(helmet.transform.GetChild(0).GetComponent<Rigidbody2D>().simulated);
        Hit("ZombieHelmet(Clone)");
        Assert.Equal("Dead", helmet.tag);
        // Within the one frame the mini has gone from x 6 to x 2, running at the player.
        Assert.Equal(2f, mini.transform.position.x, 3);
        Run("touch ZombieMini(Clone) Player1");
        Assert.Equal("Dead", mini.tag);
        // Speed set to 0 comes back to 2 once the wave number has changed and a frame has run.
        standard.GetComponent<EnemyFollow>().speed = 0;
        Logic.currentWave++;
        Run("frame");
        Assert.Equal(2f, standard.GetComponent<EnemyFollow>().speed);
    }

    [Fact]
    public void APickupCountsDownAndItsCountIsScored()
    {
        Run("click MainMenu.PlayGame 0", "wait 31");
        Hit("ZombieStandard(Clone)");
        Run("frame");
        // The dropped pickup starts its count at 5.
        Assert.Contains("Count: \"5\"", Game.Screen());
        // After 20 waited steps the pickup is still there; taking it counts one pickup and adds 3
        // to the score.
        Run("wait 20", "touch PickUp(Clone) Player1");
        Assert.Equal((1, 3), (Logic.pickupsCollected, Logic.currency));
        Assert.Contains("Score: 3", Game.Screen());
        Assert.Contains("progress bar: 0.05", Game.Screen());
    }

    [Fact]
    public void APickupGoesAfterFiveSecondsWithoutCountingBelowZero()
    {
        Run("click MainMenu.PlayGame 0", "wait 31");
        Hit("ZombieStandard(Clone)");
        // After 50 waited steps the count shows 1, not a number below zero, and the pickup is gone
        // on the next frame.
        Run("wait 50");
        Assert.Contains("Count: \"1\"", Game.Screen());
        Run("frame");
        Assert.Null(GameObject.Find("PickUp(Clone)"));
    }

    [Fact]
    public void TheWaveEndsAtThePickupsGoal()
    {
        Run("click MainMenu.PlayGame 0", "wait 31");
        // One pickup short of the goal, so the pickup from this hit ends the wave.
        Logic.pickupsCollected = Logic.pickupsGoal - 1;
        Hit("ZombieStandard(Clone)");
        Run("touch PickUp(Clone) Player1", "frame");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        // Ending the wave clears the enemies, moves to wave 2, sets the pickup count back to 0,
        // saves the score and stops time for the shop.
        Assert.Equal((2, 0, 5, 0f), (Logic.currentWave, Logic.pickupsCollected, PlayerPrefs.GetInt("Score"), Time.timeScale));
        Assert.Contains("wave 2", Game.Screen());
        Assert.Contains("open menus: shop", Game.Screen());
    }

    [Fact]
    public void TheShopSellsEachUpgradeForEnoughScoreAndContinueResumes()
    {
        Run("click MainMenu.PlayGame 0");
        (Logic.pickupsCollected, Logic.currency) = (Logic.pickupsGoal, 370);
        Run("frame", "frame");
        Assert.Contains("Wave coming in  5", Game.Screen());
        Assert.Contains("AddBulletCost: \"Add one more bullet per player  :- 120\"", Game.Screen());
        // 370 less 290 spent on the first three upgrades, 120 of it for the bullet, leaves 80: too
        // little for the jump upgrade, so jumpForce stays 33 and only that button stays shown.
        Run("click Logic.AddAmmo", "click Logic.AddHealth", "click Logic.IncreaseSpeed", "click Logic.IncreaseJumpForce");
        var player = Player("Player2");
        Assert.Equal((4, 10f, 33f, 5, 80), (player.magazineCapacity, player.speed, player.jumpForce, Logic.totalLife, Logic.currency));
        Assert.Equal((4, 5, 10f), (PlayerPrefs.GetInt("AmmoUpgrade"), PlayerPrefs.GetInt("HealthUpgrade"), PlayerPrefs.GetFloat("SpeedUpgrade")));
        Assert.Equal(new[] { false, false, false, true }, new[] { Logic.addBulletButton, Logic.addLifeButton, Logic.increaseSpeedtButton, Logic.increaseJumptButton }.Select(b => b.activeSelf));
        Run("click Logic.Continue");
        Assert.Equal((false, 1f), (Logic.buyMenu.activeSelf, Time.timeScale));
    }

    [Fact]
    public void EscapePausesRestartStartsOverAndBothQuitsGoToTheMenu()
    {
        Run("click MainMenu.PlayGame 0", "frame escape");
        Assert.Equal((true, 0f), (Logic.pauseMenu.activeSelf, Time.timeScale));
        // With the shop open as well, one press of escape closes both menus and time runs again.
        Logic.buyMenu.SetActive(true);
        Run("frame", "frame escape");
        Assert.Contains("open menus: none", Game.Screen());
        Assert.Equal(1f, Time.timeScale);
        var logic = Logic;
        logic.currentWave = 3;
        // "r" restarts the scene: the Logic held here is destroyed and the new one starts at wave
        // 1.
        Run("frame r");
        Assert.False(logic);
        Assert.Equal(1, Logic.currentWave);
        Run("click Logic.Restart");
        Assert.Equal("Story_mode", Scene);
        Run("frame escape", "click PauseMenu.Quit");
        Assert.Equal("MAINMENU", Scene);
    }

    [Fact]
    public void TheBossComesAtWaveFiveAndItsTrophyWins()
    {
        // Difficulty 1 at wave 5 brings a boss with 150 life that appears just inside x -8.
        Run("click MainMenu.PlayGame 1");
        Logic.currentWave = 5;
        Run("wait 31");
        var boss = GameObject.FindGameObjectWithTag("Boss").GetComponent<ZombieBoss>();
        Assert.Equal(150, boss.life);
        Assert.InRange(boss.transform.position.x, -8, -7.8f);
        Assert.Contains("progress bar: 1.00", Game.Screen());
        Run("wait 50");
        // After 50 waited steps the boss is within 1 of the BossPosLeft marker.
        Assert.InRange(Vector2.Distance(boss.transform.position, GameObject.Find("BossPosLeft").transform.position), 0.9f, 1);
        var extras = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.NotEmpty(extras);
        // The zombies around the boss drop an EmptyObject instead of a pickup, and are all still
        // alive 15 steps later.
        Assert.All(extras, e => Assert.Equal("EmptyObject", e.GetComponent<EnemyMain>().pickUp.name));
        Run("wait 15");
        Assert.All(extras, e => Assert.True(e));
        // With 1 life left, a single bullet kills the boss; Player2 then takes the trophy.
        boss.life = 1;
        Hit("ZombieBoss(Clone)");
        Run("touch Trophy(Clone) Player2");
        Assert.Contains("VICTORY: \"VICTORY\"", Game.Screen());
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.True(Player("Player1").invincible && Player("Player2").invincible);
    }

    [Fact]
    public void TheBackgroundFillsTheCameraOnItsLongerSide()
    {
        Run("click MainMenu.PlayGame 0");
        var scale = GameObject.Find("Background").transform.localScale;
        // Both sides of the scale equal the camera's 16/9 aspect.
        Assert.Equal(16f / 9, scale.x, 4);
        Assert.Equal(16f / 9, scale.y, 4);
    }

    [Fact]
    public void ValidatorsLetOnlyDigitsInAndFormatAPhoneNumber()
    {
        // Letters and signs are dropped; a phone number gets brackets, a space and a dash.
        Assert.Equal("123", Game.Type("TMP_DigitValidator", "1a2-3"));
        Assert.Equal("(123) 456-7890", Game.Type("TMP_PhoneNumberValidator", "123x4567890"));
    }
}
