using UnityEngine;

/// <summary>
/// Spawns one random obstacle every delayTimer seconds within plus or minus maxPos on x.
/// </summary>
public class ObstacleSpawner : MonoBehaviour
{
    public GameObject[] obstacles;
    public float maxPos = 2f;
    public float delayTimer = 12f;

    private int obstacleNo;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer - Time.deltaTime;
        if (timer <= 0)
        {
            Vector3 tempV = new Vector3(Random.Range(-maxPos, maxPos) , transform.position.y, transform.position.z);
            // Int range excludes 10, so obstacles needs at least ten entries.
            obstacleNo = Random.Range(0, 10);
            Instantiate(obstacles[obstacleNo], tempV, transform.rotation);
            // Timer resets to the full delay, so any overshoot below zero is dropped.
            timer = delayTimer;
        }
    }
}
