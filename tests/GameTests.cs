/*
 * Each test drives the game's components through the stub engine and checks what they leave behind
 * in scenes, time, PlayerPrefs and static counters. That state is static and shared across tests,
 * so tests run one after another, and Load resets the scene and clock before a test builds its
 * objects. Every scene load is recorded in loads, which lets a test count reloads. Console
 * captures what a call writes to standard output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts driven as the engine drives them: objects built from the real components, frames
// run with Engine.Frame, contacts handed with SendMessage. Each test starts from loading scene 1.
public class GameTests : IDisposable
{
    /// <summary>
    /// Filled by Loaded; it already holds 1 from the constructor's own load, so
    /// Assert.Single(loads) means no further load happened.
    /// </summary>
    readonly List<int> loads = new List<int>();

    public GameTests()
    {
        SceneManager.sceneLoaded += Loaded;
        Load(1);
    }

    /// <summary>
    /// sceneLoaded is static, so without this every finished test's handler would stay attached and
    /// keep recording loads.
    /// </summary>
    public void Dispose() => SceneManager.sceneLoaded -= Loaded;

    void Loaded(Scene scene) => loads.Add(scene.buildIndex);

    /// <summary>
    /// LoadScene does not touch Time, so a paused or advanced clock from an earlier test is reset
    /// here.
    /// </summary>
    static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Time.time = 0f;
        Time.timeScale = 1f;
    }

    static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    static GameObject Make(string tag = "Untagged") => new GameObject { tag = tag };

    /// <summary>
    /// The component receives OnCollisionEnter2D; the new object that collides with it carries the
    /// tag.
    /// </summary>
    static void Touch(Component target, string tag = "Player") =>
        target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Make(tag)));

    static void Enter(Component target, string tag) =>
        target.gameObject.SendMessage("OnTriggerEnter2D", Make(tag).AddComponent<Collider2D>());

    /// <summary>
    /// Standard output is restored in finally even when the action throws.
    /// </summary>
    static string Console(Action action)
    {
        var previous = System.Console.Out;
        var output = new StringWriter();
        System.Console.SetOut(output);
        try { action(); } finally { System.Console.SetOut(previous); }
        return output.ToString();
    }

    [Fact]
    public void PlayerRunsFacingItsWayAndJumps()
    {
        var player = Make();
        player.AddComponent<Player>();
        var body = player.AddComponent<Rigidbody2D>();
        CrossPlatformInputManager.SetAxis("Horizontal", -1f);
        // Two frames are run: the first also runs Start. At axis -1 the test expects velocity x of
        // -10 and a scale of -1, which means facing left.
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        Assert.Equal((-10f, -1f), (body.velocity.x, player.transform.localScale.x));
        CrossPlatformInputManager.SetButtonDown("Jump");
        CrossPlatformInputManager.SetAxis("Horizontal", 1f);
        // The jump button adds 5 upward in the same frame that the axis of +1 gives velocity x of
        // 10.
        Engine.Frame(0.02f);
        Assert.Equal((10f, 5f, 1f), (body.velocity.x, body.velocity.y, player.transform.localScale.x));
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
    }

    /// <summary>
    /// Awake runs once, on each copy's first frame, so made counts the copies. The prefab is
    /// inactive, so its own Probe never wakes.
    /// </summary>
    public class Probe : MonoBehaviour
    {
        public static readonly List<Probe> made = new List<Probe>();
        void Awake() => made.Add(this);
    }

    [Fact]
    public void SpawnersDropCopiesOnTheirClock()
    {
        Spawns<moneyss>((s, prefab) => s.gabas = prefab, 0.5f, 1f, -15.78f, 2.86f);
        Spawns<EnemySpawner>((s, prefab) => s.enemy = prefab, 1.2f, 1.2f, -12.71f, 21.53f);
        Spawns<Gaba>((s, prefab) => s.gabas = prefab, 240f, 240f, -15.78f, 2.86f);
        Spawns<Bonus>((s, prefab) => s.gabas = prefab, 302f, 302f, -15.78f, 2.86f);
        Spawns<Bonus2>((s, prefab) => s.gabas = prefab, 510f, 510f, -15.78f, 2.86f);
    }

    static void Spawns<T>(Action<T, GameObject> setPrefab, float first, float rate, float minX, float maxX)
        where T : Component, new()
    {
        Load(1);
        Probe.made.Clear();
        var prefab = Make();
        prefab.AddComponent<Probe>();
        prefab.SetActive(false);
        var spawner = Make();
        spawner.transform.position = new Vector3(0, 7, 0);
        setPrefab(spawner.AddComponent<T>(), prefab);
        // A copy is made in Update and wakes on the next frame, which is why each step runs two
        // frames. No copy exists at exactly first, one just after it, still one at first + rate,
        // and two just after that.
        foreach (var (time, copies) in new[] { (first, 0), (first + 0.01f, 1), (first + rate, 1), (first + rate + 0.02f, 2) })
        {
            Time.time = time;
            Engine.Frame(0f);
            Engine.Frame(0f);
            Assert.Equal(copies, Probe.made.Count);
        }
        Assert.All(Probe.made, copy => Assert.InRange(copy.transform.position.x, minX, maxX));
        Assert.All(Probe.made, copy => Assert.Equal(7f, copy.transform.position.y));
    }

    [Fact]
    public void FallingThingsDropAndGoBelowTheFloor()
    {
        Falls<Down>();
        Falls<Down2>();
    }

    static void Falls<T>() where T : Component, new()
    {
        Load(1);
        var item = Make("item");
        item.AddComponent<T>();
        // Starting at y 0, a 2-second frame leaves the item at -2. At -14.35 the item is gone
        // after one frame.
        Engine.Frame(2f);
        Assert.Equal(-2f, item.transform.position.y);
        item.transform.position = new Vector3(0, -14.35f, 0);
        Engine.Frame(0.1f);
        Assert.Null(GameObject.FindGameObjectWithTag("item"));
    }

    [Fact]
    public void CoinAddsItsValueShowsItAndGoes()
    {
        var holder = Make("Player").AddComponent<money_player>();
        holder.TextMoney = Make().AddComponent<Text>();
        var coin = Make("coin").AddComponent<money>();
        coin.Cena = 10;
        money_player.money = 5;
        // Start zeroes the static count, so the 5 set above reads 0.
        Engine.Frame(0f);
        Assert.Equal(0, money_player.money);
        Touch(coin);
        Engine.Frame(0f);
        Assert.Equal((10, "10"), (money_player.money, holder.TextMoney.text));
        Assert.Null(GameObject.FindGameObjectWithTag("coin"));
    }

    static T Finish<T>(int scene, int coins, int unlocked) where T : Component, new()
    {
        Load(scene);
        level.Levels = unlocked;
        money_player.money = coins;
        return Make().AddComponent<T>();
    }

    [Fact]
    public void EnoughCoinsUnlockTheNextLevelAndOpenTheLevelMenu()
    {
        // 230 coins finish level 1 and 600 finish level 2, each opening the level menu. Scene 4's
        // finish needs 1000 coins and a frame for Start first, then shows WIN.
        Touch(Finish<trig>(1, 230, 1));
        Assert.Equal((3, 2), (ActiveScene, level.Levels));
        Touch(Finish<tegsi>(2, 600, 2));
        Assert.Equal((3, 3), (ActiveScene, level.Levels));
        var last = Finish<tigs>(4, 1000, 3);
        last.WIN = Make();
        Engine.Frame(0f);
        Touch(last);
        Assert.Equal((3, true), (ActiveScene, last.WIN.activeSelf));
    }

    [Fact]
    public void TooFewCoinsOrAnOlderLevelUnlockNothing()
    {
        // One coin short on each level, so the player stays in scene 4 and nothing unlocks.
        Touch(Finish<trig>(1, 229, 1));
        Touch(Finish<tegsi>(2, 599, 1));
        Touch(Finish<tigs>(4, 999, 1));
        Assert.Equal((4, 1), (ActiveScene, level.Levels));
        // With P held, the frame ends in the level menu although the count is 0, and nothing
        // unlocks. With level 2 already open, 230 coins on level 1 leave Levels at 2.
        Input.PressKey(KeyCode.P);
        Touch(Finish<trig>(1, 0, 1));
        Engine.Frame(0f);
        Assert.Equal((3, 1), (ActiveScene, level.Levels));
        Touch(Finish<trig>(1, 230, 2));
        Assert.Equal((3, 2), (ActiveScene, level.Levels));
    }

    [Fact]
    public void LevelMenuOpensButtonsUpToTheUnlockedLevel()
    {
        Load(3);
        level.Levels = 2;
        var menu = Make().AddComponent<level>();
        var buttons = new List<Button>();
        for (int i = 0; i < 3; i++)
        {
            var child = Make();
            child.AddComponent<Image>();
            buttons.Add(child.AddComponent<Button>());
            // Only the third button starts pressable, the opposite of what is expected, so the
            // check shows that Start sets each button from Levels.
            buttons[i].interactable = i == 2;
            child.transform.SetParent(menu.transform);
        }
        Engine.Frame(0f);
        Assert.Equal(new[] { true, true, false }, buttons.ConvertAll(b => b.interactable));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesRestartAndSave()
    {
        var menu = Make().AddComponent<menu>();
        // The buttons are listed in the order of the scenes they load, 0 to 5.
        var buttons = new Action[] { menu.Play, menu.StartGame, menu.level2, menu.levelsMenu, menu.level3, menu.info };
        for (int scene = 0; scene < buttons.Length; scene++)
        {
            buttons[scene]();
            Assert.Equal(scene, ActiveScene);
        }
        Load(2);
        // loads is cleared so that only Restart's reload is seen; the paused scale of 0 must come
        // back as 1.
        Time.timeScale = 0f;
        loads.Clear();
        menu.Restart();
        Assert.Equal(new[] { 2 }, loads);
        Assert.Equal(1f, Time.timeScale);
        Time.timeScale = 0f;
        menu.LoadMainMenu();
        Assert.Equal((3, 2, 1f), (ActiveScene, PlayerPrefs.GetInt("SaveScene"), Time.timeScale));
    }

    [Fact]
    public void ContinueLoadsTheSavedSceneIfAny()
    {
        var button = Make().AddComponent<continuButton>();
        // A saved scene of 0 loads nothing, while 4 loads scene 4.
        PlayerPrefs.SetInt("SaveScene", 0);
        button.Continuegame();
        Assert.Single(loads);
        PlayerPrefs.SetInt("SaveScene", 4);
        button.Continuegame();
        Assert.Equal(4, ActiveScene);
    }

    [Fact]
    public void PauseFreezesTimeUntilResumed()
    {
        var pause = Make().AddComponent<Paused>();
        pause.pauseMenuUI = Make();
        // pauseGame toggles: a second call resumes and hides the menu, and resume after a pause
        // does the same.
        pause.pauseGame();
        Engine.Frame(1f);
        // The scale is 0, so a 1-second frame leaves Time.time at 0.
        Assert.Equal((0f, true), (Time.time, pause.pauseMenuUI.activeSelf));
        pause.pauseGame();
        Assert.Equal((1f, false), (Time.timeScale, pause.pauseMenuUI.activeSelf));
        pause.pauseGame();
        pause.resume();
        Assert.Equal((1f, false), (Time.timeScale, pause.pauseMenuUI.activeSelf));
    }

    [Fact]
    public void TimerDrainsThenReloadsTheLevel()
    {
        var bar = Make().AddComponent<Image>();
        bar.gameObject.AddComponent<Timer>();
        // Half the bar is left after 2.5 seconds, so 5 seconds empty it. The reload comes one
        // frame after it is empty.
        Engine.Frame(2.5f);
        Assert.Equal(0.5f, bar.fillAmount);
        Engine.Frame(2.5f);
        Assert.Single(loads);
        Engine.Frame(0f);
        Assert.Equal(2, loads.Count);
    }

    [Fact]
    public void KillTriggerShowsTheRestartScreenAndSetsLoseUntilTheNextLoad()
    {
        // The frame runs the zone's Start before anything enters it.
        Resatrt Zone()
        {
            var zone = Make().AddComponent<Resatrt>();
            zone.RestartUI = Make();
            zone.RestartUI.SetActive(false);
            Engine.Frame(0f);
            return zone;
        }
        var zone = Zone();
        Enter(zone, "kill");
        Assert.Equal((true, true, 0f), (zone.RestartUI.activeSelf, Resatrt.lose, Time.timeScale));
        Load(1);
        zone = Zone();
        Assert.False(Resatrt.lose);
        // Eight entries by objects not tagged kill write one line in all and leave lose false.
        var output = Console(() => { for (int i = 0; i < 8; i++) Enter(zone, "Untagged"); });
        Assert.False(Resatrt.lose);
        Assert.Single(output.Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void MuteTogglesAudioAndShowsTheAd()
    {
        var menu = Make().AddComponent<menu>();
        Engine.Frame(0f);
        bool before = AudioListener.pause;
        // Mute writes to the console, the ad line, and flips AudioListener.pause each time it is
        // called.
        Assert.NotEmpty(Console(menu.Mute));
        Assert.Equal(!before, AudioListener.pause);
        menu.Mute();
        Assert.Equal(before, AudioListener.pause);
    }

    [Fact]
    public void TouchingAKillObjectReloadsTheLevel()
    {
        var player = Make("Player").AddComponent<Player>();
        // A coin contact reloads nothing, while a kill contact reloads the level.
        Touch(player, "coin");
        Assert.Single(loads);
        Touch(player, "kill");
        Assert.Equal(2, loads.Count);
    }
}
