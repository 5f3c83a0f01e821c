/*
 * Drives one enemy car along its local up axis and tints it by CarController's night and light
 * flags. Start fixes speed and sideways jitter once, from UIManager.instance.distance plus a
 * hard-mode bonus, and may schedule rockets. A trigger from an object tagged RailgunSonar plays an
 * explosion sound, spawns an explosion and removes the car.
 */
using UnityEngine;

public class EnemyCarMove : MonoBehaviour
{
    public float speed = 4f;
    public float crazyspeed = 5f;
    public float crazyspeed2 = 6f;
    public float crazyspeed3 = 6f;
    public float crazyspeed4 = 7f;
    public float crazyspeed5 = 8f;
    public float crazyspeed6 = 9f;
    public float crazyspeed7 = 10f;
    public float crazyspeed8 = 11f;

    public GameObject bullet;

    public AudioSource shotRocket;
    public AudioClip Explode33;
    public AudioClip Explode34;
    public GameObject[] explosions1;
    private int explosionNo;
    public float randomic;
    public bool isCrazyCarLeft;
    public bool isCrazyCarRight;

    public SpriteRenderer renderer2;
    public Color dayLight;
    public Color nightLight;

    public bool canShoot;

    // Start is called before the first frame update
    void Start()
    {
    

        renderer2 = gameObject.GetComponent<SpriteRenderer>();

        // These checks are independent ifs, so the last one that matches wins. Example: distance
        // 1000 passes the 300, 600 and 900 checks and ends with crazyspeed3 (6) and randomic 0.
        if (UIManager.instance.distance < 301) //this is the starting difficulty
        {
            speed = crazyspeed;
            randomic = 0.2f;
        }
        if (UIManager.instance.distance > 300)
        {
            speed = crazyspeed;
            randomic = 0.2f;
        }
        if (UIManager.instance.distance > 600)
        {
            speed = crazyspeed2;
            randomic = 0.2f;
        }
        if (UIManager.instance.distance > 900)
        {
            speed = crazyspeed3;
            randomic = 0f;
        }
        if (UIManager.instance.distance > 1200)
        {
            speed = crazyspeed4;
            randomic = 0f;
        }
        if (UIManager.instance.distance > 1500)
        {
            speed = crazyspeed5;
            randomic = 0f;
        }
        if (UIManager.instance.distance > 1800)
        {
            speed = crazyspeed6;
            randomic = 0f;
        }
        if (UIManager.instance.distance > 2100)
        {
            speed = crazyspeed7;
            randomic = 0f;
        }
        if (UIManager.instance.distance > 2300) //this is the highest difficulty at the end
        {
            speed = crazyspeed8;
            randomic = 0f;
        }

        // The hard-mode bonus comes after the distance checks, since every distance sets speed.
        if (CarController.instance.difficultyhard == true)
        {
            // Example: distance 1000 in hard mode gives 6 + 1 = 7 units per second.
            speed = speed + 1f;
        }

        if (canShoot == true)
        {
            // The first rocket comes 1 s after Start, then one every 2 s.
            InvokeRepeating("FireRocketAtPlayer", 1f, 2f);
        }
    }

    // Update is called once per frame

    void Update()
    {
        // Translate works in local space: speed units forward per second, plus a sideways value
        // redrawn each frame in [-randomic, randomic], which is zero above distance 900. If both
        // crazy flags are set, none of these branches moves the car.
        if(isCrazyCarLeft == false && isCrazyCarRight == false)
        {
            transform.Translate(new Vector3(Random.Range(-randomic, randomic), 1f, 0) * speed * Time.deltaTime);
        }

        // Fixed drift of 0.1 sideways per unit forward: toward +x here and toward -x in the next
        // branch.
        if(isCrazyCarLeft == true && isCrazyCarRight == false)
        {
            transform.Translate(new Vector3(0.1f, 1f, 0) * speed * Time.deltaTime);
        }

        if (isCrazyCarLeft == false && isCrazyCarRight == true)
        {
            transform.Translate(new Vector3(-0.1f, 1f, 0) * speed * Time.deltaTime);
        }


        // Only NightOn true together with lightsOff true gives nightLight; the other three
        // combinations give dayLight. The color is reassigned every frame.
        if (CarController.instance.NightOn == false && CarController.instance.lightsOff == true)
        {
            renderer2.color = dayLight;
        }
        else if (CarController.instance.NightOn == false && CarController.instance.lightsOff == false)
        {
            renderer2.color = dayLight;
        }
        else if (CarController.instance.NightOn == true && CarController.instance.lightsOff == true)
        {
            renderer2.color = nightLight;
        }
        else if (CarController.instance.NightOn == true && CarController.instance.lightsOff == false)
        {
            renderer2.color = dayLight;
        }
      


    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "RailgunSonar")
        {
            SoundManager.instance.RandomizeSfxBullet(Explode33, Explode34);
            // The integer maximum is excluded, so this yields 0 and explosions1[0] is spawned.
            explosionNo = Random.Range(0, 1);
            Instantiate(explosions1[explosionNo], transform.position, transform.rotation);
            Destroy(gameObject);

        }

    }

    public void FireRocketAtPlayer()
    {
        // The rocket spawns 1.6 world units below the car and takes the car's rotation.
        Vector3 tempV = new Vector3(transform.position.x, transform.position.y - 1.6f, transform.position.z);
        Instantiate(bullet, tempV, transform.rotation);

    }

}
