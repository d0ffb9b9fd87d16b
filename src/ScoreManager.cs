using UnityEngine;
using UnityEngine.UI; 

public class ScoreManager : MonoBehaviour
{
    public int StartScore;
    private int OgScore;
    public int score;
    public Text scoreDisplay;

    // Start is called before the first frame update
    void Start()
    {
        // Saves the inspector starting score; StartScore itself is never read.
        OgScore = score;
    }

    // Update is called once per frame
    void Update()
    {
        scoreDisplay.text = "Score: " + score.ToString();
    }
}
