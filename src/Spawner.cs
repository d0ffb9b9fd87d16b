using UnityEngine;

public class Spawner : MonoBehaviour
{
    
    public GameObject[] obstaclePos;
    public GameObject obstacle;

    private float TBS; //Time Between Spawns

    public float StartTBS; //Time at no score
    public float decreaseTime; //Amt to decrease TBS by over time
    public float minTime; //Lowest point for TBS

    // Update is called once per frame
    void Update()
    {
        // TBS starts at zero, so the first obstacle spawns on the first frame.
        if (TBS <= 0)
        {
            int n = Random.Range(0, obstaclePos.Length);
            Instantiate(obstacle, obstaclePos[n].transform.position, Quaternion.identity);
            TBS = StartTBS;

            // The interval can dip below minTime by up to one decreaseTime; with 1, 0.3 and
            // minimum 0.5 it runs 1, 0.7, 0.4 and stays there.
            if (StartTBS > minTime)
            {
                StartTBS -= decreaseTime;
            }
        }
        else
        {
            TBS -= Time.deltaTime;
        }
    }
}
