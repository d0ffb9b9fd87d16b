// Does Unity's part: the scenes in build order, the terminal's keys and the frames.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Play
{
    /// <summary>
    /// Index 0 is the menu and 1 the game; SceneManager.LoadScene takes these indexes, and the
    /// tests load scenes from this same array.
    /// </summary>
    public static Action[] BuildOrder = { Menu, Game };

    public static void Main()
    {
        SceneManager.buildOrder = BuildOrder;
        // This only records the request; the menu is built at the end of the first Engine.Frame.
        SceneManager.LoadScene(0);
        while (!Application.quit)
        {
            // A console key whose name matches a KeyCode, such as P, becomes that code; any other
            // key, such as Enter, and the empty string when no key waits make TryParse fail and
            // leave None.
            Enum.TryParse(Console.KeyAvailable ? Console.ReadKey(true).Key.ToString() : "", out KeyCode key);
            Engine.Frame(key, 1 / 60f);
            System.Threading.Thread.Sleep(16);
        }
    }

    public static void Menu()
    {
        new GameObject().AddComponent<MenuButtons>();
        new Text().text = "Play (P)  Quit (Q)";
    }

    public static void Game()
    {
        var player = new GameObject { tag = "Player" };
        player.AddComponent<Collider>();
        var p = player.AddComponent<Player>();
        p.healthDisplay = new Text();
        p.shieldPos = 1.5f;
        p.shield = new GameObject { tag = "Shield", transform = { position = new Vector3(0, p.shieldPos, 0) } };
        p.shield.AddComponent<Collider>();
        p.ScoreManager = new GameObject { tag = "ScoreManager" };
        p.ScoreManager.AddComponent<ScoreManager>().scoreDisplay = new Text();
        p.GameOver = new GameObject();
        p.GameOver.AddComponent<Restart>().scoreDisplay = new Text();
        // The prefab stays inactive, so Engine.Frame neither updates nor collides it; spawned
        // copies start active and, being shallow copies, share this player reference.
        var prefab = new GameObject { activeSelf = false };
        prefab.AddComponent<Collider>();
        var o = prefab.AddComponent<Obstacle>();
        o.Player = player;
        o.beatTempo = 120;
        o.scoreAdd = 1;
        var s = new GameObject().AddComponent<Spawner>();
        s.obstacle = prefab;
        s.StartTBS = 2;
        s.decreaseTime = 0.1f;
        s.minTime = 0.8f;
        s.obstaclePos = Array.ConvertAll(new[] { new Vector3(0, 6, 0), new Vector3(0, -6, 0), new Vector3(6, 0, 0), new Vector3(-6, 0, 0) }, v => new GameObject { transform = { position = v } });
    }
}

// The menu's buttons: P clicks Play, Q clicks Quit.
class MenuButtons : MainMenu
{
    /// <summary>
    /// Only one key reaches a frame, so at most one of these two clicks happens per Update.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            PlayGame();
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            QuitGame();
        }
    }
}
