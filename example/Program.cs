// The host's part, which the engine plays for the game: on each scene load it builds, from the
// game's scripts, the objects that scene would hold; then it plays level 1 as a player and the
// physics engine would, and prints what the scripts did.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

GameObject player = null, finish = null;
Paused paused = null;
Resatrt restart = null;
menu gameMenu = null;
level levels = null;
continuButton continueButton = null;

// Runs inside every LoadScene call, after the engine has cleared the old scene's objects, so the
// objects made here are all that scene holds. Each load of scene 1 or 3 points the variables above
// at fresh objects, while gameMenu is rebuilt on every load.
SceneManager.sceneLoaded += scene =>
{
    gameMenu = new GameObject().AddComponent<menu>();
    if (scene.buildIndex == 1)
    {
        player = new GameObject { tag = "Player" };
        player.AddComponent<Player>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<money_player>().TextMoney = new GameObject().AddComponent<Text>();
        // Prefab leaves the coin and hazard inactive, so frames and tag searches skip them; the
        // spawners drop active copies of them.
        var coin = Prefab("coin");
        coin.AddComponent<money>().Cena = 50;
        coin.AddComponent<Down>();
        Spawner<moneyss>().gabas = coin;
        var hazard = Prefab("kill");
        hazard.AddComponent<Collider2D>();
        hazard.AddComponent<Down2>();
        Spawner<EnemySpawner>().enemy = hazard;
        var timer = new GameObject();
        timer.AddComponent<Image>();
        timer.AddComponent<Timer>().maxTime = 30f;
        finish = new GameObject();
        finish.AddComponent<trig>();
        paused = new GameObject().AddComponent<Paused>();
        paused.pauseMenuUI = Prefab("Untagged");
        restart = new GameObject().AddComponent<Resatrt>();
        restart.RestartUI = Prefab("Untagged");
    }
    else if (scene.buildIndex == 3)
    {
        levels = new GameObject().AddComponent<level>();
        // PrintLevelMenu reads these three children in order as levels 1 to 3.
        for (int i = 0; i < 3; i++)
        {
            var button = new GameObject();
            button.AddComponent<Image>();
            button.AddComponent<Button>();
            button.transform.SetParent(levels.transform);
        }
        continueButton = new GameObject().AddComponent<continuButton>();
    }
};

SceneManager.LoadScene(1);
// The first frame runs Awake and Start on everything the load just built.
Engine.Frame(0.05f);
var body = player.GetComponent<Rigidbody2D>();
// The axis holds each value for a whole frame; the sign of localScale.x shows which way the player
// faces.
foreach (var move in new[] { 1f, -1f })
{
    CrossPlatformInputManager.SetAxis("Horizontal", move);
    Engine.Frame(0.05f);
    Console.WriteLine($"Runs: velocity x {body.velocity.x}, facing {(player.transform.localScale.x > 0 ? "right" : "left")}");
}
CrossPlatformInputManager.SetAxis("Horizontal", 0f);
// The jump button counts as down for the next frame only, because Frame clears it at the end.
CrossPlatformInputManager.SetButtonDown("Jump");
Engine.Frame(0.05f);
Console.WriteLine($"Jumps: velocity y {body.velocity.y}");

paused.pauseGame();
float pausedAt = Time.time;
// Frame multiplies the seconds by Time.timeScale, so time stands still only if pausing set the
// scale to 0.
Engine.Frame(0.05f);
Console.WriteLine($"Paused: menu shown {paused.pauseMenuUI.activeSelf}, time stands still {Time.time == pausedAt}");
paused.resume();
Engine.Frame(0.05f);
Console.WriteLine($"Resumed: time runs {Time.time > pausedAt}");

gameMenu.LoadMainMenu();
Engine.Frame(0.05f);
PrintLevelMenu();
gameMenu.Mute();
Console.WriteLine($"Muted: audio paused {AudioListener.pause}");
// LoadMainMenu stored the scene that was left, here 1, so Continue loads scene 1 again and
// rebuilds its objects.
continueButton.Continuegame();
Console.WriteLine($"Continue: scene {SceneManager.GetActiveScene().buildIndex}");

bool hazardHandled = false;
// The coin count is static, so it survives scene loads; each reload of scene 1 starts it again
// from 0 once the new objects run Start.
while (money_player.money < 230)
{
    Engine.Frame(0.05f);
    var coin = ReachedPlayer("coin");
    if (coin != null)
    {
        // No physics runs, so contacts are delivered by hand with SendMessage.
        coin.SendMessage("OnCollisionEnter2D", new Collision2D(player));
        Console.WriteLine($"Coin caught: {player.GetComponent<money_player>().TextMoney.text}");
    }
    var hazard = ReachedPlayer("kill");
    // The hazard is handled once only; Restart reloads scene 1, so the coin count starts again
    // from 0.
    if (!hazardHandled && hazard != null)
    {
        restart.gameObject.SendMessage("OnTriggerEnter2D", hazard.GetComponent<Collider2D>());
        Console.WriteLine($"Hazard falls into the lose zone: restart screen shown {restart.RestartUI.activeSelf}, lose {Resatrt.lose}, time scale {Time.timeScale}");
        hazardHandled = true;
        gameMenu.Restart();
        Console.WriteLine($"Restart: scene {SceneManager.GetActiveScene().buildIndex} reloaded, time scale {Time.timeScale}");
    }
}
// With 230 coins the finish loads the level menu, scene 3, and unlocks level 2; the frame after
// lets the menu's Start set its buttons.
finish.SendMessage("OnCollisionEnter2D", new Collision2D(player));
Engine.Frame(0.05f);
PrintLevelMenu();

// Copies made from an inactive prefab are new objects, active by default, with the same tag and
// cloned components.
GameObject Prefab(string tag)
{
    var prefab = new GameObject { tag = tag };
    prefab.SetActive(false);
    return prefab;
}

// The oldest falling object with that tag, once it has fallen to the player's height.
GameObject ReachedPlayer(string tag)
{
    var falling = GameObject.FindGameObjectWithTag(tag);
    // Null when nothing with the tag is live, or when it is still above the player.
    return falling != null && falling.transform.position.y <= player.transform.position.y ? falling : null;
}

// The spawned copies appear at this spawner's height, y 3.
T Spawner<T>() where T : Component, new()
{
    var spawner = new GameObject();
    spawner.transform.position = new Vector3(0, 3, 0);
    return spawner.AddComponent<T>();
}

void PrintLevelMenu()
{
    var open = new List<int>();
    // Prints the numbers of the levels whose buttons can be pressed, counting from 1; it uses the
    // level menu from the most recent load of scene 3.
    for (int i = 0; i < levels.transform.childCount; i++)
        if (levels.transform.GetChild(i).GetComponent<Button>().interactable)
            open.Add(i + 1);
    Console.WriteLine($"Scene {SceneManager.GetActiveScene().buildIndex}: levels open {string.Join(", ", open)}");
}
