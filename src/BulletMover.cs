using UnityEngine;

/// <summary>
/// Fires on hitting any tagged target. Player shots score or lose points; enemy shots in
/// BulletMover2 never do.
/// </summary>
public class BulletMover : MonoBehaviour
{
	public AudioClip Explode1;
	public AudioClip Explode2;
	public GameObject[] explosions;	//array for car explotions

	public float speedb = 8f;	//speed of projectile
	public float destroyBulletTime = 2.2f;	//time for bullets to destroy weapon when missed
	/// <summary>
	/// Direction is in the bullet's local space, scaled by speedb. The default (0, 1) at speed 8
	/// moves 8 units per second along local up.
	/// </summary>
	public float moveUpDown = 1;
	public float moveLeftRight;

	int explosionNo;	//explotion no on array

	/// <summary>
	/// Lifetime left in seconds. It is copied from destroyBulletTime in Start, so later edits to
	/// the public field do not touch a bullet already flying.
	/// </summary>
	private float timer;	//casted private to avoid getting changed
	
	// Start is called before the first frame update
	void Start()
    {
		timer = destroyBulletTime;	//casted private to avoid getting changed
	}

    // Update is called once per frame
    void Update()
    {
		// Translate works in local space, so a rotated prefab flies along its own up axis. Over
		// the default 2.2 s at 8 units/s a missed shot travels about 17.6 units before it is
		// removed.
		transform.Translate(new Vector3(moveLeftRight, moveUpDown, 0) * speedb * Time.deltaTime); //moving up

		timer -= Time.deltaTime;	//countdown timer

		// Removes a bullet that hit nothing, so misses do not pile up off screen.
		if (timer <= 0)
		{
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// These are separate ifs, not else-ifs. Destroy only takes effect at the end of the frame, so
	/// every later tag check still runs. Each tag has its own block, so only one block matches any
	/// one contact.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D col) //if projectile collides
	{
		//Destroyed bonus car
		if (col.gameObject.tag == "CarHitBonus")
		{
			// The target is removed before the bonus text shows. It only gives points once because
			// this bullet is destroyed in the same block.
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);
			UIManager.instance.score += 150;	//score for killing car bonus
			CarController.instance.BonusText.text = "SMASH +150 POINTS!";
			// Alpha starts near zero so CrossFadeAlpha fades the text in over 0.3 s. Two seconds
			// later the invoked method on CarController hides it again.
			CarController.instance.BonusText.canvasRenderer.SetAlpha(0.01f);
			CarController.instance.BonusText.CrossFadeAlpha(1, 0.3f, false);
			CarController.instance.Invoke("SetBonusTextOff",2f);

			//Explode and Destroy bullet
			// The integer Random.Range leaves out its max, so (0, 1) always gives 0. Only
			// explosions[0] is ever spawned, so that slot must be filled.
			explosionNo = Random.Range(0, 1);
			// The explosion spawns at the bullet's position, not the target's, and copies the
			// bullet's rotation.
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed supercar
		if (col.gameObject.tag == "CarHitSupercar")
		{
			// Supercar kill is worth 300 and shows its text on BonusText3. Each car type uses its
			// own text element, so two quick kills do not overwrite each other.
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);
			UIManager.instance.score += 300;	//score for killing supercar bonus
			CarController.instance.BonusText3.text = "BLAST'EM +300 SCORE!";
			CarController.instance.BonusText3.canvasRenderer.SetAlpha(0.01f);
			CarController.instance.BonusText3.CrossFadeAlpha(1, 0.3f, false);
			CarController.instance.Invoke("SetBonusTextOff3", 2f);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed special car
		if (col.gameObject.tag == "CarHitSpecial")
		{
			// Special car kill is worth 240 and uses BonusText2 and SetBonusTextOff2.
			Destroy(col.gameObject);
			UIManager.instance.score += 240; //score for killing special car bonus
			CarController.instance.BonusText2.text = "BANG! +240 POINTS!";
			CarController.instance.BonusText2.canvasRenderer.SetAlpha(0.01f);
			CarController.instance.BonusText2.CrossFadeAlpha(1, 0.3f, false);
			CarController.instance.Invoke("SetBonusTextOff2", 2f);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed tank car
		if (col.gameObject.tag == "CarHitTank")
		{
			// Tanks and the barrel pickups below are destroyed with effects but give no score and
			// show no text.
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1, Explode2);

			//Destroyed and Explode bullet
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode car
			Destroy(gameObject);
		}

		//Destroyed DBarrel Bonus
		if (col.gameObject.tag == "DoubleExpBarr")
		{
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

		//Hit animals
		if (col.gameObject.tag == "ObstacleAnimal")
		{
			//Destroyed obstacle and explode on hit
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1,Explode2);
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation); //explode animal
			// Score and text updates still run after this call, because the object is only removed
			// at the end of the frame.
			Destroy(gameObject);

			//Lose points if too many kills
			if (UIManager.instance.score >= 5000)
			{
				// The penalty is 5000 but never drops the score below zero. For example 7000
				// becomes 2000, and 3200 becomes 0.
				UIManager.instance.score -= 5000;
			}
			else
            {
				int penalty = UIManager.instance.score;
				if (penalty > 5000)
				{
					penalty = 5000;
				}
				UIManager.instance.score -= penalty;
            }			

			// The message always says -5000, even when the score was clamped and less was taken.
			CarController.instance.BonusText4.text = "Don't kill animals! \n-5000 Score!";
			CarController.instance.BonusText4.canvasRenderer.SetAlpha(0.01f);
			CarController.instance.BonusText4.CrossFadeAlpha(1, 0.3f, false);
			CarController.instance.Invoke("SetBonusTextOff4", 2f);
		}

		//Destroyed oil barrel
		if (col.gameObject.tag == "ObstacleOil")
		{
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1,Explode2);
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation);
			Destroy(gameObject);
		}

		//enemy bullets destroyed
		if (col.gameObject.tag == "Bullets2")
		{
			// Player and enemy shots cancel each other out. This relies on the enemy shot carrying
			// the "Bullets2" tag.
			Destroy(col.gameObject);
			SoundManager.instance.RandomizeSfxBullet(Explode1,Explode2);
			explosionNo = Random.Range(0, 1);
			Instantiate(explosions[explosionNo], transform.position, transform.rotation);
			Destroy(gameObject);
		}		
	}
}
