using UnityEngine;

//Enemy bullets
/// <summary>
/// Enemy projectile. It damages the player and wipes out obstacles and pickups, but passes its
/// effects onto enemy cars without destroying them.
/// </summary>
public class BulletMover2 : MonoBehaviour
{
	public AudioClip Explode1;
	public AudioClip Explode2;
	public GameObject[] explosions;	//car explosions
	public float speedb = 8f;	//speed of bullet
	public float destroyBulletTime = 2.2f;	//time to destroy when undetected
	int explosionNo;	//explotion no array
	private float timer;	//casted private to avoid getting changed

	// Start is called before the first frame update
	void Start()
    {
		//random color of bullets
		gameObject.GetComponent<Renderer>().material.color = Random.ColorHSV(0f, 1f, 1f, 1f, 0.5f, 1f);
		timer = destroyBulletTime;
	}

    // Update is called once per frame
    void Update()
    {
		// The fixed local (0, 2) vector doubles the speed, so 8 becomes 16 units per second along
		// the bullet's own up. Enemy prefabs are expected to be rotated so that up points at the
		// player.
		transform.Translate(new Vector3(0, 2, 0) * speedb * Time.deltaTime); //moving up

		timer -= Time.deltaTime;	//timer countdown

		if (timer <= 0)
		{
			Destroy (gameObject);
		}
	}

	private void OnCollisionEnter2D(Collision2D col) //if projectile collides
	{
		//Destroyed bonus car
		if (col.gameObject.tag == "CarHitBonus")
		{
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);
			//Destroyed and Explode bullet
			// Always 0, because the integer Random.Range leaves out its max. Only explosions[0] is
			// used.
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed supercar
		if (col.gameObject.tag == "CarHitSupercar")
		{
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);
			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed special car
		if (col.gameObject.tag == "CarHitSpecial")
		{
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);
			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed tank car
		if (col.gameObject.tag == "CarHitTank")
		{
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);
			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed DBarrel Bonus
		if (col.gameObject.tag == "DoubleExpBarr")
		{
			// Unlike the car tags, pickups and obstacles hit by enemy fire are destroyed, so the
			// player loses them.
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed Turbo Bonus
		if (col.gameObject.tag == "TurboBarrel")
		{
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed Shield Bonus
		if (col.gameObject.tag == "ShieldBarrel")
		{
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed Repair Bonus
		if (col.gameObject.tag == "Repair")
		{
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed nuclear barrel bonus
		if (col.gameObject.tag == "NuclearBarrel")
		{
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed Animal
		if (col.gameObject.tag == "ObstacleAnimal")
		{
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1,Explode2);
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation);
			Destroy(gameObject);
		}

		//Destroyed oil
		if (col.gameObject.tag == "ObstacleOil")
		{
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1,Explode2);
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation);
			Destroy(gameObject);
		}

		//OnHit player
		if (col.gameObject.tag == "Player")
		{
			//Fx
			SoundManager.instance.RandomizeSfxBullet(Explode1,Explode2);
			// The explosion and sound play even when the shield soaks up the hit, so the player
			// sees hits either way.
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation);

			//Dealing damage and destroy bullet
			if (CarController.instance.shieldIsOn == false)
			{
				// Hard difficulty doubles the damage, 24 instead of 12. Health is not clamped
				// here, so it can go below zero.
				if (CarController.instance.difficultyhard)
				{
					CarController.instance.playerHealth = CarController.instance.playerHealth - 24;
				}
				else
				{
					CarController.instance.playerHealth = CarController.instance.playerHealth - 12;
				}
			}
			   // Destroyed in both cases, so a shielded hit still uses up the bullet.
			   Destroy(gameObject);
		}
	}

}
