/*
 * xUnit tests play the game by calling Engine.Frame with chosen keys and frame lengths, each test
 * starting in the Game scene that the constructor loads. The stubs keep their state in statics, so
 * the constructor resets the build order, the quit flag and the time scale before every test. Load
 * requests a scene and runs one zero-length frame, because the stub switches scenes only at a
 * frame's end; the new scene's Start calls run in the next frame. The helpers look up components
 * only on active objects.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        SceneManager.buildOrder = Play.BuildOrder;
        Application.quit = false;
        // Game over sets this to 0, as the last test expects, and a 0 left here would make every
        // later deltaTime 0.
        Time.timeScale = 1;
        Load(1);
    }

    static void Frame(KeyCode key = KeyCode.None, float seconds = 0.25f, int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(key, seconds);
        }
    }

    static void Load(int index)
    {
        SceneManager.LoadScene(index);
        Frame(KeyCode.None, 0);
    }

    static Player Player => GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

    /// <summary>
    /// The inactive prefab is skipped, so All&lt;Obstacle&gt; counts spawned copies only.
    /// </summary>
    static T[] All<T>() => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();

    static Obstacle FirstFromAbove()
    {
        All<Spawner>()[0].obstaclePos = new[] { All<Spawner>()[0].obstaclePos[0] };
        Frame();
        return All<Obstacle>()[0];
    }

    [Fact]
    public void MenuQuitsAndPlays()
    {
        Load(0);
        Frame(KeyCode.Q);
        Assert.True(Application.quit);
        Frame(KeyCode.P);
        Frame();
        Assert.Equal("Health: 3", Player.healthDisplay.text);
        Assert.Equal("Score: 0", All<ScoreManager>()[0].scoreDisplay.text);
    }

    [Fact]
    public void SpawnGapsShrinkToTheMinimum()
    {
        var spawner = All<Spawner>()[0];
        spawner.StartTBS = 1;
        spawner.decreaseTime = 0.25f;
        spawner.minTime = 0.5f;
        spawner.obstacle.GetComponent<Obstacle>().beatTempo = 0;
        // Spawns in frames 1, 6, 10, 13 and 16: each gap is StartTBS and the spawning frame.
        Frame(count: 15);
        Assert.Equal(4, All<Obstacle>().Length);
    }

    [Fact]
    public void ObstacleApproachesStopsAtThePlayerAndHitsIt()
    {
        var obstacle = FirstFromAbove();
        Assert.Equal(new Vector3(0, 6, 0), obstacle.transform.position);
        Frame(KeyCode.S);
        // The expected speed is 0.5 per 0.25 s frame, or 2 units a second; S has turned the shield
        // below the player, out of the way.
        Assert.Equal(5.5, obstacle.transform.position.Y, 4);
        Frame(KeyCode.None, 10);
        Assert.Equal(Vector3.Zero, obstacle.transform.position);
        Assert.Empty(All<Obstacle>());
        Assert.Equal(2, Player.health);
    }

    [Fact]
    public void ShieldTurnsWithTheKeysAndBlocks()
    {
        var obstacle = FirstFromAbove();
        foreach (var (key, x, y) in new[] { (KeyCode.S, 0, -1.5f), (KeyCode.D, 1.5f, 0f), (KeyCode.A, -1.5f, 0f), (KeyCode.W, 0, 1.5f) })
        {
            Frame(key);
            Assert.Equal(new Vector3(x, y, 0), Player.shield.transform.position);
        }
        // At the 0.5 per frame expected above, nine steps take the obstacle from 6 to 1.5, onto
        // the shield; at 2.0 the distance of exactly 0.5 is not yet touching.
        Frame(count: 5);
        Assert.DoesNotContain(obstacle.gameObject, GameObject.scene);
        Assert.Equal(1, All<ScoreManager>()[0].score);
    }

    [Fact]
    public void GameOverShowsTheScoreThenQQuitsAndRRestarts()
    {
        var player = Player;
        Frame(KeyCode.R);
        All<ScoreManager>()[0].score = 5;
        player.health = 0;
        Frame();
        Frame(KeyCode.P);
        Assert.Equal("Your score was: 5", All<Restart>()[0].scoreDisplay.text);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Application.quit);
        Frame(KeyCode.Q);
        Assert.True(Application.quit);
        Assert.Same(player, Player);
        Frame(KeyCode.R);
        Frame();
        Assert.Equal(3, Player.health);
        Assert.Equal(1, Time.timeScale);
    }
}
