/*
 * Plays each scene through Host's typed commands and checks positions, sprites, active flags, the
 * scene name and console output. The console is captured into a StringWriter, so logged text can
 * be asserted on. The tests share static state in Time, Application and SceneManager, so the
 * assembly turns off parallel test runs and each test resets that state through Start. Timing
 * checks bracket a deadline by waiting a little under it and then a little past it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, in the example's scenes, played with the example's typed commands.
public class JobTests
{
    /// <summary>
    /// Each test gets its own writer, because xUnit builds a new instance for every test.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    public JobTests()
    {
        // The invariant culture makes float.Parse in Host and the "wait " + number strings use a
        // dot as the decimal mark.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.SetOut(console);
    }

    static void Start(string scene)
    {
        // The time scale and the quit flag are static and would otherwise carry over from a pause
        // or a quit in an earlier test.
        Time.timeScale = 1f;
        Application.quitCalled = false;
        Host.Start(scene);
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Host.Do(line);
        }
    }

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Returns null once an object has been removed from the scene list or the scene has been
    /// reloaded.
    /// </summary>
    static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);

    static Vector3 Position(string name) => Find(name).transform.position;

    static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite?.name;

    static string Letter() => Find("Letter").GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// Gives a letter that is sure to differ from the one shown: Q, or R when Q is showing.
    /// </summary>
    static string WrongLetter() => Letter() == "Q" ? "R" : "Q";

    [Fact]
    public void MainMenuPlayLoadsTheNextSceneAndQuitEnds()
    {
        Start(null);
        Play("button PlayGame");
        Assert.Equal("SampleScene", Scene);
        Start("MainMenu");
        Play("button QuitGame");
        Assert.True(Application.quitCalled);
        Assert.Contains("Quit", console.ToString());
    }

    [Fact]
    public void PauseMenuStopsTimeResumesAndGoesToTheMainMenu()
    {
        Start("SampleScene");
        var panel = Find("PausePanel");
        Play("key Escape");
        // The first Escape opens the panel and freezes time; the second closes it again.
        Assert.True(panel.activeSelf && Time.timeScale == 0f);
        Play("key Escape");
        Assert.False(panel.activeSelf || Time.timeScale == 0f);
        Play("key Escape", "button ResumeGame");
        Assert.False(panel.activeSelf || Time.timeScale == 0f);
        Play("key Escape", "button GoToMainMenu");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1f, Time.timeScale);
        Start("SampleScene");
        Play("button PauseMenu.QuitGame");
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void GameOverMenuResumesAndQuits()
    {
        Start("RythmMiniGame");
        var panel = Find("GameOverPanel");
        panel.SetActive(true);
        Time.timeScale = 0f;
        Play("button GameOverMenu.ResumeGame");
        Assert.False(panel.activeSelf || Time.timeScale == 0f);
        Play("button GameOverMenu.QuitGame");
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void WalkingKeysMoveThePlayerAndWSWinOverAD()
    {
        Start("SampleScene");
        // W and D are held together for 25 frames; only y changes, so the vertical key wins over
        // the horizontal one.
        Input.Press(KeyCode.W);
        Input.Press(KeyCode.D);
        Play("wait 0.5");
        Input.Release(KeyCode.W);
        Input.Release(KeyCode.D);
        Assert.True(Position("Player").x == 0f && Position("Player").y > 1f);
        // The extra 0.1 s after releasing A makes sure the player has stopped before the position
        // is recorded.
        Play("key A 0.3", "wait 0.1");
        var still = Position("Player");
        Assert.True(still.x < -0.5f);
        Play("wait 0.5");
        Assert.Equal(still, Position("Player"));
        // At a 0.01 step, "key D 0.5" runs 50 frames; the player still covers about 1.5 units at
        // speed 3, so movement follows time, not frame count. The step is restored before the
        // assert so a failure does not leak into other tests.
        Time.fixedDeltaTime = 0.01f;
        Start("SampleScene");
        Play("key D 0.5");
        Time.fixedDeltaTime = 0.02f;
        Assert.InRange(Position("Player").x, 1.4f, 1.5f);
    }

    [Fact]
    public void NpcDialogueOpensWithEOnlyWhenTouchingAndBlocksWalking()
    {
        Start("SampleScene");
        var dialogue = Find("Dialogue");
        Play("key E");
        Assert.False(dialogue.activeSelf);
        // At speed 3, 0.8 s covers 2.4 units, enough to overlap the NPC's trigger.
        Play("key D 0.8", "wait 0.1", "key E");
        Assert.True(dialogue.activeInHierarchy);
        var position = Position("Player");
        Play("key A 0.5");
        Assert.Equal(position, Position("Player"));
    }

    [Fact]
    public void DoorLoadsEvOnuOnlyWhenTouched()
    {
        Start("SampleScene");
        Play("key E");
        Assert.Equal("SampleScene", Scene);
        Play("key A 0.8", "wait 0.1", "key E");
        Assert.Equal("evönü", Scene);
    }

    [Theory]
    [InlineData("evönü", 6f, "SampleScene")]
    [InlineData("PassOutScene", 6f, "Hapis CutScene")]
    [InlineData("SceneCutPass", 8f, "Hapis CutScene")]
    [InlineData("Hapis CutScene", 38f, "RythmMiniGame")]
    public void CutsceneLoadsItsNextSceneAfterItsGameTime(string scene, float seconds, string next)
    {
        Start(scene);
        // Ten seconds at time scale 0 must not advance the cutscene, so its timer counts scaled
        // game time.
        Time.timeScale = 0f;
        Play("wait 10");
        Time.timeScale = 1f;
        Play("wait " + (seconds - 0.2f));
        Assert.Equal(scene, Scene);
        Play("wait 0.4");
        Assert.Equal(next, Scene);
    }

    [Fact]
    public void RhythmRightLettersScoreAndTenLoadNewScene()
    {
        Start("RythmMiniGame");
        for (int i = 0; i < 10; i++)
        {
            // Each correct key sends the letter back to its start at x 11.
            Play("wait 0.5", "key " + Letter());
            Assert.Equal(11f, Position("Letter").x);
        }
        Play("wait 4.5");
        Assert.Equal(11f, Position("Letter").x);
        Assert.Equal("threeHealth", Sprite("HealthBar"));
        // The new scene loads between 4.5 and 5.1 seconds after the tenth correct letter.
        Play("wait 0.6");
        Assert.Equal("New Scene", Scene);
    }

    [Fact]
    public void RhythmWrongLetterAndLateLetterCostHealthAndTheThirdMissIsGameOver()
    {
        Start("RythmMiniGame");
        Play("key " + WrongLetter());
        Assert.Equal("twoHealth", Sprite("HealthBar"));
        Play("wait 2.5");
        Assert.Equal("oneHealth", Sprite("HealthBar"));
        var bar = Find("HealthBar");
        Play("key " + WrongLetter());
        // The old bar has lost its sprite, and Find now returns a different HealthBar object,
        // which shows the scene was reloaded after the third miss.
        Assert.Null(bar.GetComponent<SpriteRenderer>().sprite);
        Assert.NotSame(bar, Find("HealthBar"));
        Play("wait 0.5");
        Assert.True(Position("Letter").x < 11f);
    }

    [Fact]
    public void FeatherTurnsWithItsKeysAndTouchingEverySapikLoadsVariller()
    {
        Start("New Scene");
        // At moveSpeed 12, 0.3 s covers 3.6 units and reaches Sapik1 at x 3, which then leaves the
        // scene.
        Play("key D 0.3");
        Assert.Equal("sagTuy", Sprite("Feather"));
        Assert.Null(Find("Sapik1"));
        Play("key A");
        Assert.Equal("solTuy", Sprite("Feather"));
        Play("key W");
        Assert.Equal("ustTuy", Sprite("Feather"));
        Play("key S");
        Assert.Equal("altTuy", Sprite("Feather"));
        // 0.6 s to the left covers 7.2 units and reaches Sapik2 at x -3; once both are touched,
        // Variller loads.
        Play("key A 0.6");
        Assert.Equal("Variller", Scene);
    }

    [Fact]
    public void CameraWaitsFiveSecondsThenLeavesTheFeatherBehind()
    {
        Start("New Scene");
        var camera = Find("Main Camera").transform;
        Play("wait 4.9");
        Assert.Equal(0f, camera.position.y);
        Play("wait 0.3");
        Assert.True(camera.position.y > 0f);
        Assert.DoesNotContain("bounds", console.ToString());
        Play("wait 0.5");
        // The newline joins the message to the reload log that Host prints, so the scene restarts
        // right after the message.
        Assert.Contains("Object out of bounds!\nscene: New Scene", console.ToString());
    }

    static GameObject HitByBarrel(GameObject player)
    {
        GameObject barrel;
        // Polls in 0.1 s steps until the spawner has made a barrel.
        while ((barrel = GameObject.FindGameObjectWithTag("barrel")) == null)
        {
            Play("wait 0.1");
        }
        // The player is put on the barrel for one 0.02 s frame, then moved to x 20, away from the
        // falling barrels.
        player.transform.position = barrel.transform.position;
        Play("wait 0.02");
        player.transform.position = new Vector3(20f, -3f, 0f);
        return barrel;
    }

    [Fact]
    public void BarrelsThatHitThePlayerCostHealthAndTheThirdIsGameOver()
    {
        Start("Variller");
        // xs is lazy, so Max and Min each play another ten waits before reading the spawner's x.
        var xs = Enumerable.Range(0, 10).Select(i => { Play("wait 0.1"); return Position("Spawner").x; });
        Assert.True(xs.Max() - xs.Min() > 1f);
        var player = Find("Player");
        foreach (var health in new[] { "twoHealth", "oneHealth" })
        {
            // The implicit bool conversion of the returned object is false, so the barrel is gone
            // after hitting the player.
            Assert.False(HitByBarrel(player));
            Assert.Equal(health, Sprite("HealthBar"));
        }
        HitByBarrel(player);
        Assert.NotSame(player, Find("Player"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void WalkingAwayFromBarrelsForTwentySecondsLoadsHapis1()
    {
        Start("Variller");
        // Four seconds of walking takes the player past x 19; scene time then reaches 19.8 s and
        // 20.2 s across the next two checks.
        Play("key D 4");
        Assert.True(Position("Player").x > 19f);
        Play("wait 15.8");
        Assert.Equal("Variller", Scene);
        Play("wait 0.4");
        Assert.Equal("hapis 1", Scene);
    }

    [Fact]
    public void BossDiesOnTheThirdHitAtTheAttackRateAndTheSceneEndsAfter15Seconds()
    {
        Start("hapis 1");
        var animator = Find("Player").GetComponent<Animator>();
        var boss = Find("Boss").GetComponent<Animator>();
        Play("key D 1.5");
        Assert.Equal(1f, animator.GetFloat("Horizontal"));
        Assert.Equal(1f, animator.GetFloat("palyacoSpeed"));
        Play("click 0 0");
        Assert.True(animator.GetBool("Attack") && boss.GetBool("Hurt"));
        // Hurt is cleared by hand, so the next check only sees a new hit.
        boss.SetBool("Hurt", false);
        // A click 0.3 s after the first attack lands no hit; a click 0.5 s after it does.
        Play("wait 0.3", "click 0 0");
        Assert.False(boss.GetBool("Hurt"));
        Play("wait 0.2", "click 0 0", "wait 0.5", "click 0 0");
        Assert.True(boss.GetBool("isDead"));
        boss.SetBool("Hurt", false);
        Play("wait 0.5", "click 0 0");
        Assert.False(boss.GetBool("Hurt"));
        // About 3.1 s of play plus 11.5 s gives 14.6 s, so the scene is still running; one more
        // second crosses 15 s.
        Play("wait 11.5");
        Assert.Equal("hapis 1", Scene);
        Play("wait 1");
        Assert.Equal("en son cutscene", Scene);
    }

    [Fact]
    public void TypedLetterSendsAFeatherToTheBossAndTouchingTheBossShowsANewLetter()
    {
        Start("hapis 1");
        Play("key " + WrongLetter());
        // The wrong key spawns no copy of the feather.
        Assert.Null(Find("Feather(Clone)"));
        Play("key " + Letter());
        var feather = Find("Feather(Clone)").transform;
        Assert.Equal(new Vector3(0f, 0f, 0f), feather.position);
        Play("wait 0.8");
        Assert.Equal(Position("Boss"), feather.position);
        Play("key D 2.5");
        Assert.Contains("Anan", console.ToString());
        // Three parts after the split means "New Random Letter" was logged twice.
        Assert.Equal(3, console.ToString().Split("New Random Letter").Length);
    }

    static bool Red(GameObject block) => block.GetComponent<Renderer>().material.color.Equals(Color.red);

    static void Click(GameObject block)
    {
        // The viewport point, scaled by the camera's pixel size, gives the screen coordinates the
        // click command needs.
        var point = Camera.main.WorldToViewportPoint(block.transform.position);
        Play($"click {point.x * Camera.main.pixelWidth} {point.y * Camera.main.pixelHeight}");
    }

    [Fact]
    public void EveryThreeSecondsABlockTurnsRedAndOnlyItIsTheRightClick()
    {
        Start("Blocks");
        var blocks = SceneManager.objects.Where(o => o.tag.StartsWith("block")).ToArray();
        Play("wait 2.9");
        // No block is red before 3 seconds, and exactly one is red right after.
        Assert.DoesNotContain(blocks, Red);
        Play("wait 0.2");
        var red = blocks.Single(Red);
        Click(red);
        Assert.Contains("Doğru bloğa tıklandı!", console.ToString());
        Click(blocks.First(b => b != red));
        Assert.Contains("nuh uh", console.ToString());
        Play("wait 1");
        // One second later the red block has lost its colour.
        Assert.False(Red(red));
    }

    [Fact]
    public void TimerLogsBiddiAfterItsThirtySeconds()
    {
        Start("SampleScene");
        // The 29.8 s and 30.2 s waits bracket the 30-second timer.
        Play("wait 29.8");
        Assert.DoesNotContain("biddi", console.ToString());
        Play("wait 0.4");
        Assert.Contains("biddi", console.ToString());
    }

    [Fact]
    public void SoundManagerPlaysTheClipOnItsAudioSource()
    {
        Start("SampleScene");
        // Calling through the static instance checks that SoundManager registered itself when the
        // scene was built.
        SoundManager.instance.PlaySound(new AudioClip { name = "kapı" });
        Assert.Contains("sound: kapı", console.ToString());
    }
}
