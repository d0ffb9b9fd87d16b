/*
 * Moves an obstacle toward the player each frame; touching the player costs one health, touching
 * the shield adds scoreAdd to the score, and either contact destroys the obstacle.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public GameObject Player;
    public float beatTempo;
    public int scoreAdd;

    void Start() 
    {
        // Converts the per-minute value to a per-second speed for MoveTowards, e.g. 120 becomes 2
        // units per second.
        beatTempo /= 60f;
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.CompareTag("Player"))
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().health--;
            Destroy(gameObject);
        }

        if(other.CompareTag("Shield"))
        {
            GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>().score += scoreAdd;
            Destroy(gameObject);
        }
    }

// Update is called once per frame
void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, beatTempo * Time.deltaTime);
    }
}
