/*
 * Game-over panel driven by the flag n: at 1 it shows the final score, freezes time, and reloads
 * on R or quits on Q; at 0 it hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public Text scoreDisplay;
    public int n;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(n == 1)
        {
            scoreDisplay.text = "Your score was: " + GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>().score.ToString();        

            Time.timeScale = 0;

            if(Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                // Time.timeScale persists across scene loads, so it must be reset here or the
                // reloaded scene would stay frozen.
                Time.timeScale = 1;
            }

            if(Input.GetKeyDown(KeyCode.Q))
            {
                Application.Quit();
            }
        }

        if(n == 0)
        {
            gameObject.SetActive(false);
        } 
    }
}
