/*
 * Every delayTimer seconds, spawns a random VisualAdds prefab at the spawner's x and z, at a
 * random height within maxPos.
 */
using UnityEngine;

public class VisualAddsScript : MonoBehaviour
{
    public GameObject[] VisualAdds;

    private int VisualAddsNo;
    public float maxPos = 2f;

    private float timer;
    public float delayTimer = 2f;

    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
    }

    // Update is called once per frame
    void Update()
    {

        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            Vector3 randomPosition = new Vector3(transform.position.x, Random.Range(-maxPos, maxPos), transform.position.z);

            // Integer Random.Range excludes 19, so the array needs at least 19 entries.
            VisualAddsNo = Random.Range(0, 19);

            Instantiate(VisualAdds[VisualAddsNo], randomPosition, transform.rotation);

            timer = delayTimer;
        }
    }
}
