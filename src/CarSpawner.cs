/*
 * Spawns enemy cars from the cars prefab array at this object's y and z on a repeating timer. Each
 * frame Update counts down an intro delay and a spawn delay. Once both have run out, it rolls
 * 0–109 to choose a pattern of one to four cars, then reloads the spawn delay from a ladder keyed
 * on UIManager.instance.distance. The prefab indices drawn reach 117, so cars needs at least 118
 * entries.
 */
using UnityEngine;

public class CarSpawner : MonoBehaviour
{
    public GameObject[] cars;
    public float maxPos = 2.2f;
    /// <summary>
    /// Spawn delays in seconds, chosen by distance after each spawn; the defaults shrink from 0.8
    /// to 0.3.
    /// </summary>
    public float delayTimer = 0.8f;
    public float delayTimerHarder = 0.7f;
    public float delayTimerUltra = 0.6f;
    public float delayTimerHell = 0.5f;
    public float delayTimerApocalypse = 0.4f;
    public float delayTimerApocalypse2 = 0.4f;
    public float delayTimerApocalypse3 = 0.3f;
    /// <summary>
    /// Seconds before any spawn can happen. Its countdown is never reset, so once it expires only
    /// timer gates spawning.
    /// </summary>
    public float introTimer = 4f;
    private int carNo;
    private int randomSide;
    private float timer;
    private float timerIntro;


    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
        timerIntro = introTimer;
    }

    // Update is called once per frame
    void Update()
    {
        // Both countdowns run from the first frame. With the defaults, timer is already below zero
        // when the intro ends at 4 s, so the first spawn happens on that same frame.
        timer = timer - Time.deltaTime;
        timerIntro = timerIntro - Time.deltaTime;
        if(timerIntro <= 0 && timer <= 0)
        {
            // The integer overload excludes 110. Values 0–2 and 3–5 give four cars, 6–22 give two,
            // 23–28 give three, and 29–109 (81 of 110) give a single car, about 74% of spawns.
            randomSide = Random.Range(0, 110);
            if (randomSide < 3) //it will spawn cars in the middle of the road
            {
                Vector3 tempV3 = new Vector3(-4f , transform.position.y, transform.position.z);
                // Each car draws its own index from 27–31, since the integer maximum 32 is
                // excluded.
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV3, transform.rotation);

                Vector3 tempV4 = new Vector3(-2.5f, transform.position.y, transform.position.z);
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV4, transform.rotation);

                Vector3 tempV5 = new Vector3(-1f, transform.position.y, transform.position.z);
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV5, transform.rotation);

                Vector3 tempV6 = new Vector3(0.5f, transform.position.y, transform.position.z);
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV6, transform.rotation);
            }
            else if (randomSide > 2 && randomSide < 6) //it will spawn cars in the middle of the road
            {
                Vector3 tempV8 = new Vector3(4f, transform.position.y, transform.position.z);
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV8, transform.rotation);

                Vector3 tempV9 = new Vector3(2.5f, transform.position.y, transform.position.z);
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV9, transform.rotation);

                Vector3 tempV10 = new Vector3(1f, transform.position.y, transform.position.z);
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV10, transform.rotation);

                Vector3 tempV11 = new Vector3(-0.5f, transform.position.y, transform.position.z);
                carNo = Random.Range(27, 32);
                Instantiate(cars[carNo], tempV11, transform.rotation);
            }
            else if (randomSide > 5 && randomSide < 23) //it will spawn 2 cars at a time
            {
                // One car on each side of x = 0: the left one in [-4, -0.5] from indices 5–25, the
                // right one in [0.5, 4] from 17–25.
                Vector3 tempV12 = new Vector3(Random.Range(-4f, -0.5f), transform.position.y, transform.position.z);
                carNo = Random.Range(5, 26);
                Instantiate(cars[carNo], tempV12, transform.rotation);

                Vector3 tempV13 = new Vector3(Random.Range(0.5f, 4f), transform.position.y, transform.position.z);
                carNo = Random.Range(17, 26);
                Instantiate(cars[carNo], tempV13, transform.rotation);
            }
            else if (randomSide > 22 && randomSide < 29) //it will spawn 3 cars at a time
            {
                // Fixed x of -3.5, 0 and 3.5, with index ranges 5–117, 90–105 and 17–87.
                Vector3 tempV15 = new Vector3(-3.5f, transform.position.y, transform.position.z);
                carNo = Random.Range(5, 118);
                Instantiate(cars[carNo], tempV15, transform.rotation);

                Vector3 tempV16 = new Vector3(0f, transform.position.y, transform.position.z);
                carNo = Random.Range(90, 106);
                Instantiate(cars[carNo], tempV16, transform.rotation);

                Vector3 tempV17 = new Vector3(3.5f, transform.position.y, transform.position.z);
                carNo = Random.Range(17, 88);
                Instantiate(cars[carNo], tempV17, transform.rotation);
            }
            else if(randomSide > 28)
            {
                // Only this pattern uses maxPos and the full index range 0–117.
                Vector3 tempV = new Vector3(Random.Range(-maxPos, maxPos), transform.position.y, transform.position.z);
                carNo = Random.Range(0, 118);
                Instantiate(cars[carNo], tempV, transform.rotation);
            }

            // Distance is checked only at spawn time, and the delay chosen sets the wait before
            // the next spawn. Assigning rather than adding drops any overshoot below zero.
            // Example: distance 1000 falls in the 900–1199 band and sets timer to delayTimerUltra,
            // 0.6 s by default.
            if (UIManager.instance.distance <= 300) //this is the starting difficulty
            {
                timer = delayTimer;
            }
            else if (UIManager.instance.distance > 300 && UIManager.instance.distance < 600)
            {
                timer = delayTimerHarder;
            }
            else if (UIManager.instance.distance > 599 && UIManager.instance.distance < 900)
            {
                timer = delayTimerUltra;
            }
            else if (UIManager.instance.distance > 899 && UIManager.instance.distance < 1200)
            {
                timer = delayTimerUltra;
            }
            else if (UIManager.instance.distance > 1199 && UIManager.instance.distance < 1500)
            {
                timer = delayTimerHell;
            }
            else if (UIManager.instance.distance > 1499 && UIManager.instance.distance < 1800)
            {
                timer = delayTimerApocalypse;
            }
            else if (UIManager.instance.distance > 1799 && UIManager.instance.distance < 2100)
            {
                timer = delayTimerApocalypse2;
            }
            else if (UIManager.instance.distance > 2099) //this is the highest difficulty at the end
            {
                timer = delayTimerApocalypse3;
            }
        }
    }
}
