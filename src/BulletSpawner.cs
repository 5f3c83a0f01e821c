using UnityEngine;
 
/// <summary>
/// Fires the selected weapon, then locks every fire button until the cooldown ends.
/// </summary>
public class BulletSpawner : MonoBehaviour
{
	public GameObject[] bullets;    //array for bullets
	public float ShootDelay = 5.0f; //time between firing bullets

	public AudioClip fireSound; //fire sfx	
	public AudioSource FireRailgun;
	public AudioSource FireSonar;
	public AudioSource FireRockers;
	public AudioSource FirePlasma;

	public bool ShootingIsOn; //is firing is possible
		
	int bulletNo;	//var for getting bullet from the array

	// Start is called before the first frame update
	void Start()
	{
		ShootingIsOn = true;
		// Start always overwrites any ShootDelay set in the Inspector. The base is 6 s. Cars 3, 4
		// and 5 cut it to 2.5, 2 and 1.5 s, and any other car keeps 6.
		ShootDelay = 6;

		if (CarController.instance.selectedCar == 3)
		{
			ShootDelay = 2.5f;
		}
		if (CarController.instance.selectedCar == 4)
		{
			ShootDelay = 2f;
		}
		if (CarController.instance.selectedCar == 5)
		{
			ShootDelay = 1.5f;
		}
	}

    // Update is called once per frame
    void Update()
    {
		//disable firing buttons if car destroyed
		if (UIManager.instance.health < 1)
		{
			CarController.instance.FireLaserButton.gameObject.SetActive(false);
			CarController.instance.FireSonarButton.gameObject.SetActive(false);
			CarController.instance.FirePlasmaButton.gameObject.SetActive(false);
			CarController.instance.FireRocketsButton.gameObject.SetActive(false);
			CarController.instance.FireRailgunButton.gameObject.SetActive(false);
		}

	}

	public void ShootBullet() //when shooting
	{
		// This guard stops repeated calls during the cooldown. Hiding the buttons alone would not
		// block code that calls ShootBullet directly.
		if (ShootingIsOn == true) //is can shoot
		{
			if (CarController.instance.weaponSelected == 1) //if laser is selected
			{
				Vector3 leftPos = new Vector3(this.transform.position.x - 0.3f, this.transform.position.y + 0.3f, this.transform.position.z); //left to center of car
				// Slot order in the bullets array matters. Laser uses 2, 3 and 0, rockets use 1,
				// and plasma uses 4, so the array needs at least five entries.
				Instantiate(bullets[2], leftPos, transform.rotation); //fire left laser
				Vector3 centerPos = new Vector3(this.transform.position.x, this.transform.position.y + 0.3f, this.transform.position.z); //car center
				Instantiate(bullets[3], centerPos, transform.rotation); //fire center laser
				Vector3 rightPos = new Vector3(this.transform.position.x + 0.3f, this.transform.position.y + 0.3f, this.transform.position.z); //right to center of car
				Instantiate(bullets[0], rightPos, transform.rotation); //fire right laser

				SoundManager.instance.PlaySingle6(fireSound);	//fire sfx
			}

			if (CarController.instance.weaponSelected == 2) //if rockets selected
			{
				Vector3 leftPos = new Vector3(this.transform.position.x -0.3f, this.transform.position.y + 0.3f, this.transform.position.z); //left to center of car
				Instantiate(bullets[1], leftPos, transform.rotation); //fire rockets
				Vector3 rightPos = new Vector3(this.transform.position.x + 0.3f, this.transform.position.y + 0.3f, this.transform.position.z); //right to center of car
				Instantiate(bullets[1], rightPos, transform.rotation); //fire rockets
				FireRockers.Play();
			}

			if (CarController.instance.weaponSelected == 3) //if plasma selected
			{				
				// Plasma fires four shots across the car, at -0.7, -0.35, +0.35 and +0.7.
				Vector3 farLeftPos = new Vector3(this.transform.position.x - 0.7f, this.transform.position.y + 0.3f, this.transform.position.z); //far left of car
				Instantiate(bullets[4], farLeftPos, transform.rotation); //fire plasma

				Vector3 rightPos = new Vector3(this.transform.position.x + 0.35f, this.transform.position.y + 0.3f, this.transform.position.z); //right to center of car
				Instantiate(bullets[4], rightPos, transform.rotation); //fire plasma
				Vector3 leftPos = new Vector3(this.transform.position.x - 0.35f, this.transform.position.y + 0.3f, this.transform.position.z); //left to center of car
				Instantiate(bullets[4], leftPos, transform.rotation); //fire plasma
				Vector3 farRightPos = new Vector3(this.transform.position.x + 0.7f, this.transform.position.y + 0.3f, this.transform.position.z); //far right of car
				Instantiate(bullets[4], farRightPos, transform.rotation); //fire plasma
				FirePlasma.Play();
			}

			if(CarController.instance.weaponSelected ==4 ) //if sonar selected
            {
				// Sonar and railgun spawn no bullets. They switch on a scene object and switch it
				// off again after 2.5 s or 3 s.
				CarController.instance.SonarONOFF.SetActive(true);
				CancelInvoke("SonarOFF"); //a fast car fires again before the last one is off
				Invoke("SonarOFF", 2.5f); //stop sonar
				FireSonar.Play();
            }

			if (CarController.instance.weaponSelected == 5) //if railgun selected
			{
				CarController.instance.RailGunONOFF.SetActive(true);
				CancelInvoke("RailOFF"); //a fast car fires again before the last one is off
				Invoke("RailOFF", 3f); //stop raily gun
				FireRailgun.Play();
			}

			// The cooldown starts for every weapon value, including unknown ones that fire
			// nothing.
			ShootingIsOn = false; //disable firing

			CarController.instance.FireLaserButton.gameObject.SetActive(false); //disable laser button
			CarController.instance.FireSonarButton.gameObject.SetActive(false); //disable sonar button
			CarController.instance.FirePlasmaButton.gameObject.SetActive(false); //disable plasma button
			CarController.instance.FireRocketsButton.gameObject.SetActive(false); // disable rockets button
			CarController.instance.FireRailgunButton.gameObject.SetActive(false); //disable railgun button

			// ResetShoot is invoked by name as a string, so renaming that method quietly stops
			// firing from ever coming back.
			Invoke("ResetShoot", ShootDelay); //enable fire button
		}
	}

	public void ResetShoot() //when laser ready to fire again
	{
		// Firing comes back on even after death. Only the buttons stay hidden, because of the
		// health check below and Update.
		ShootingIsOn = true; //enable firing

		if(CarController.instance.playerHealth> 0)
        {
			// Only the currently selected weapon's button comes back. If the selection changed
			// during the cooldown, the new weapon's button is the one shown.
			if (CarController.instance.weaponSelected == 1)
			{
				CarController.instance.FireLaserButton.gameObject.SetActive(true); //enable laser button
			}
			if (CarController.instance.weaponSelected == 4)
			{
				CarController.instance.FireSonarButton.gameObject.SetActive(true); //enable sonar button
			}

			if (CarController.instance.weaponSelected == 3)
			{
				CarController.instance.FirePlasmaButton.gameObject.SetActive(true); //enable plasma button
			}

			if (CarController.instance.weaponSelected == 2)
			{
				CarController.instance.FireRocketsButton.gameObject.SetActive(true); //enable rockets button
			}

			if (CarController.instance.weaponSelected == 5)
			{
				CarController.instance.FireRailgunButton.gameObject.SetActive(true); //enable railgun button
			}
		}
	}

	public void SonarOFF() //when sonar ready to fire again
	{
		CarController.instance.SonarONOFF.SetActive(false); //disable sonar
	}

	public void RailOFF()
    {
		CarController.instance.RailGunONOFF.SetActive(false); //disable railgun
	}
}
