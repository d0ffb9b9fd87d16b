/*
 * Tracks health and shows it on screen, and moves the shield to one of four points around the
 * origin with W, S, A or D. When health reaches zero it activates the game-over object and sets
 * its Restart flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public GameObject shield;
    public GameObject ScoreManager;
    public GameObject GameOver;
    /// <summary>
    /// Starting health, copied into health in Start.
    /// </summary>
    private int OgHealth = 3;
    public Text healthDisplay;
    public float shieldPos;

    public int health;


    // Start is called before the first frame update
    void Start()
    {
        health = OgHealth;
    }

    // Update is called once per frame
    void Update()
    {
        healthDisplay.text = "Health: " + health.ToString();

        if(Input.GetKeyDown(KeyCode.W))
        {
            shield.transform.position = new Vector3(0,shieldPos,0);
        }

        if(Input.GetKeyDown(KeyCode.S))
        {
            shield.transform.position = new Vector3(0,-shieldPos,0);
        }

        if(Input.GetKeyDown(KeyCode.D))
        {
            shield.transform.position = new Vector3(shieldPos,0,0);
        }

        if(Input.GetKeyDown(KeyCode.A))
        {
            shield.transform.position = new Vector3(-shieldPos,0,0);
        }

        // Runs every frame while health is at or below zero; setting n to 1 makes Restart show the
        // score and pause time.
        if(health <= 0)
        {
            GameOver.SetActive(true);
            GameOver.GetComponent<Restart>().n = 1;
        }
    }
}
