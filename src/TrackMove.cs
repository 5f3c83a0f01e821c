/*
 * Drives the scrolling road. Each frame it picks a track texture and a scroll offset from the
 * 100-unit band that UIManager.instance.distance falls in. Each band also sets the directional
 * light's intensity, and some toggle shared state on CarController.instance: rain, snow, fog,
 * NightOn and carSpeed. Those flags are written only in certain bands, so they carry into later
 * bands until another band writes them again. At the end of each frame the six scroll speeds are
 * reset according to turbo, so the next frame's band reads them.
 */
using UnityEngine;

public class TrackMove : MonoBehaviour
{
	Renderer rend;

	public UIManager ui;

	//Variables für die Geschwindigkeit der Texturveränderung
	Vector2 offset;

	/// <summary>
	/// The bands index this array up to 19. The array set in the Inspector therefore needs at least
	/// 20 entries, or those bands throw IndexOutOfRangeException. Several textures are reused
	/// later, for example index 2 for both 100 to 199 and 1900 to 1999.
	/// </summary>
	public Texture[] myTextures = new Texture[20];

	/// <summary>
	/// Scroll rates in texture units per second of Time.time. Later bands use the higher-numbered
	/// speeds, so the road appears to speed up with distance.
	/// </summary>
	public float speed = 0.8f;
	public float speed2 = 1f;

	public float speed3 = 1.25f;
	public float speed4 = 1.25f;

	public float speed5 = 1.5f;
	public float speed6 = 1.5f;

	/// <summary>
	/// Found in Start and shared by every band, each of which writes its intensity, from 0.2 on
	/// night bands up to 2 on day bands.
	/// </summary>
	private Light DirectLightMain;

	private void Start()
	{
		// Needs an active object tagged DirectLight that carries a Light. FindGameObjectWithTag
		// returns null otherwise, and this line throws.
		DirectLightMain = GameObject.FindGameObjectWithTag("DirectLight").GetComponent<Light>();
		DirectLightMain.intensity = 2f;

        // Rain music starts with the scene and is stopped only in the 100 to 199 band. Later rain
        // bands re-enable the rain object, but this class does not restart the sound.
        SoundManager.instance.musicRain.Play();

    }

    void Update()
	{
		// While the intro runs, only the first band behaves differently: it shows texture 0 with a
		// zero offset, so the road stands still. Every band from 100 on scrolls whether or not the
		// intro is on.
		if (!CarController.instance.introIsOn)
		{
			if (UIManager.instance.distance < 100)
			{							
				//Erste Textur wir der Hauptbahn zugewiesen
				GetComponent<Renderer>().material.mainTexture = myTextures[0];
				//Bei jedem Frame wird der TextureOffsset neu berechnet und an das vorhandene Material weitergeleitet
				offset = new Vector2(0, Time.time * speed);
				// The offset is absolute elapsed time times speed, not a per-frame sum. A speed
				// change therefore rescales the whole offset: at Time.time 10, going from speed
				// 0.8 to 2 moves it from 8 to 20 at once.
				GetComponent<Renderer>().material.mainTextureOffset = offset;

				DirectLightMain.intensity = 2f;
				// Rain stays on through the first band and is switched off on the first frame
				// spent in the next.
				CarController.instance.Rain.gameObject.SetActive(true);
            }
		}
		else
		{
			if (UIManager.instance.distance < 100)
			{				
				//Erste Textur wir der Hauptbahn zugewiesen
				GetComponent<Renderer>().material.mainTexture = myTextures[0];
				//Bei jedem Frame wird der TextureOffsset neu berechnet und an das vorhandene Material weitergeleitet
				offset = new Vector2(0, Time.time * 0f);
				GetComponent<Renderer>().material.mainTextureOffset = offset;

				DirectLightMain.intensity = 2f;
				CarController.instance.Rain.gameObject.SetActive(true);
			}

		}

		// distance is an int, so each pair of bounds covers exactly 100 values, here 100 to 199,
		// with no overlap between bands. At most one band block runs per frame. Stop on musicRain
		// is repeated on every frame spent in this band.
		if (UIManager.instance.distance > 99 && UIManager.instance.distance < 200)
		{
			GetComponent<Renderer>().material.mainTexture = myTextures[2];
			offset = new Vector2(0, Time.time * speed);
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.Rain.gameObject.SetActive(false);
			SoundManager.instance.musicRain.Stop();
        }

		if (UIManager.instance.distance > 199 && UIManager.instance.distance < 300)
		{
			GetComponent<Renderer>().material.mainTexture = myTextures[3];
			offset = new Vector2(0, Time.time * speed);
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			// Low light together with NightOn marks a night band. The next band raises the light
			// to 1.5 and clears NightOn.
			DirectLightMain.intensity = 0.2f;
			CarController.instance.NightOn = true;
        }

		if (UIManager.instance.distance > 299 && UIManager.instance.distance < 400)
		{
			GetComponent<Renderer>().material.mainTexture = myTextures[4];
			offset = new Vector2(0, Time.time * speed2);
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 1.5f;
			CarController.instance.NightOn = false;
        }

		if (UIManager.instance.distance > 399 && UIManager.instance.distance < 500)
		{
			offset = new Vector2(0, Time.time * speed2);
			GetComponent<Renderer>().material.mainTexture = myTextures[5];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 499 && UIManager.instance.distance < 600)
		{
			offset = new Vector2(0, Time.time * speed3);
			GetComponent<Renderer>().material.mainTexture = myTextures[6];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 1.5f;
		}

		if (UIManager.instance.distance > 599 && UIManager.instance.distance < 700)
		{
			offset = new Vector2(0, Time.time * speed3);
			GetComponent<Renderer>().material.mainTexture = myTextures[7];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 1.5f;
        }


		if (UIManager.instance.distance > 699 && UIManager.instance.distance < 800)
		{
			offset = new Vector2(0, Time.time * speed4);
			GetComponent<Renderer>().material.mainTexture = myTextures[8];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			// Car 6 keeps a higher speed on snow and is never shown the snow message, while every
			// other car drops to 4.5. carSpeed is not touched in 800 to 899, so it keeps this
			// value there.
			if(CarController.instance.selectedCar == 6)
			{
				CarController.instance.carSpeed = 5.5f;
            }
			else
			{
				CarController.instance.carSpeed = 4.5f;
				CarController.instance.SnowText.gameObject.SetActive(true);
            }
			// Snow stays active through 800 to 899 and is cleared in 900 to 999.
			CarController.instance.Snow.gameObject.SetActive(true);
        }

		if (UIManager.instance.distance > 799 && UIManager.instance.distance < 900)
		{
			offset = new Vector2(0, Time.time * speed4);
			GetComponent<Renderer>().material.mainTexture = myTextures[9];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 899 && UIManager.instance.distance < 1000)
		{
			offset = new Vector2(0, Time.time * speed4);
			GetComponent<Renderer>().material.mainTexture = myTextures[10];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			// Leaving the snow section restores carSpeed: 7 for car 2 and 5.5 for every other car,
			// car 6 included.
			if (CarController.instance.selectedCar == 2)
			{
				CarController.instance.carSpeed = 7f;
            }
			else
			{
				CarController.instance.carSpeed = 5.5f;
			}
			// SnowText is hidden here even for car 6, where it was never shown.
			CarController.instance.SnowText.gameObject.SetActive(false);
            CarController.instance.Snow.gameObject.SetActive(false);
        }

		if (UIManager.instance.distance > 999 && UIManager.instance.distance < 1100)
		{
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[11];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 0.3f;
			// Second night band. NightOn is cleared again at 1100, where rain comes back until
			// 1200.
			CarController.instance.NightOn = true;
		}

		if (UIManager.instance.distance > 1099 && UIManager.instance.distance < 1200)
		{
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[12];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 1.5f;
			CarController.instance.NightOn = false;
			CarController.instance.Rain.gameObject.SetActive(true);
		}

		if (UIManager.instance.distance > 1199 && UIManager.instance.distance < 1300)
		{
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[13];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 1.5f;
			CarController.instance.Rain.gameObject.SetActive(false);
			// Fog object and text are shown only for cars other than 6, and the next band hides
			// both again. The same rule repeats at 1800 to 1899.
			if(CarController.instance.selectedCar == 6)
			{
                CarController.instance.FogGame.gameObject.SetActive(false);
                CarController.instance.FogText.gameObject.SetActive(false);
            }
			else
			{
                CarController.instance.FogGame.gameObject.SetActive(true);
                CarController.instance.FogText.gameObject.SetActive(true);
            }
		}

		if (UIManager.instance.distance > 1299 && UIManager.instance.distance < 1400)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[14];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			// Night band: fog left from the previous band is hidden and NightOn is set, then
			// cleared at 1400.
			DirectLightMain.intensity = 0.3f;
			CarController.instance.FogGame.gameObject.SetActive(false);
			CarController.instance.FogText.gameObject.SetActive(false);
			CarController.instance.NightOn = true;
        }

		if (UIManager.instance.distance > 1399 && UIManager.instance.distance < 1500)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[15];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.NightOn = false;
        }

		if (UIManager.instance.distance > 1499 && UIManager.instance.distance < 1600)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[16];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.Rain.gameObject.SetActive(true);
        }

		if (UIManager.instance.distance > 1599 && UIManager.instance.distance < 1700)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[17];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.Rain.gameObject.SetActive(false);
        }

		if (UIManager.instance.distance > 1699 && UIManager.instance.distance < 1800)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[18];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 1799 && UIManager.instance.distance < 1900)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[19];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 0.5f;
			if(CarController.instance.selectedCar == 6)
			{
                CarController.instance.FogGame.gameObject.SetActive(false);
                CarController.instance.FogText.gameObject.SetActive(false);
            }
			else
			{
                CarController.instance.FogGame.gameObject.SetActive(true);
                CarController.instance.FogText.gameObject.SetActive(true);
            }
			// Fog and night start together here and both are cleared at 1900.
			CarController.instance.NightOn = true;
        }

		// From 1900 the bands revisit earlier textures in a new order, so the texture index no
		// longer follows the band number.
		if (UIManager.instance.distance > 1899 && UIManager.instance.distance < 2000)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[2];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.FogGame.gameObject.SetActive(false);
			CarController.instance.FogText.gameObject.SetActive(false);
			CarController.instance.NightOn = false;
        }

		if (UIManager.instance.distance > 1999 && UIManager.instance.distance < 2100)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[4];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 2099 && UIManager.instance.distance < 2200)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[5];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 2199 && UIManager.instance.distance < 2300)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[6];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 0.2f;
			CarController.instance.NightOn = true;
			// Night and rain begin together in this band and both end in the next.
			CarController.instance.Rain.gameObject.SetActive(true);
		}

		if (UIManager.instance.distance > 2299 && UIManager.instance.distance < 2400)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[7];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.NightOn = false;
			CarController.instance.Rain.gameObject.SetActive(false);
        }

		if (UIManager.instance.distance > 2399 && UIManager.instance.distance < 2500)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[9];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 2499 && UIManager.instance.distance < 2600)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[8];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 2599 && UIManager.instance.distance < 2700)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[12];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
            CarController.instance.Rain.gameObject.SetActive(true);
        }

		if (UIManager.instance.distance > 2699 && UIManager.instance.distance < 2800)
		{
			// Some bands from here use speed5 instead of speed6. Both are 1.5 normally and 3 under
			// turbo, so they scroll alike.
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[15];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
            CarController.instance.Rain.gameObject.SetActive(false);
        }

		if (UIManager.instance.distance > 2799 && UIManager.instance.distance < 2900)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[14];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 2899 && UIManager.instance.distance < 3000)
		{
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[13];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		if (UIManager.instance.distance > 2999 && UIManager.instance.distance < 3100)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[18];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 0.3f;
			CarController.instance.NightOn = true;
		}

		if (UIManager.instance.distance > 3099 && UIManager.instance.distance < 3200)
		{
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[11];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.NightOn = false;
        }

		if (UIManager.instance.distance > 3199 && UIManager.instance.distance < 3300)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[15];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.Rain.gameObject.SetActive(true);
        }

		if (UIManager.instance.distance > 3299 && UIManager.instance.distance < 3400)
		{
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[17];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
			CarController.instance.Rain.gameObject.SetActive(false);
        }
		if (UIManager.instance.distance > 3399 && UIManager.instance.distance < 3500)
		{
			offset = new Vector2(0, Time.time * speed6);
			GetComponent<Renderer>().material.mainTexture = myTextures[18];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}

		// The last band has no upper bound. Past 3499 the track keeps texture 19, and every
		// weather and night flag stays as the earlier bands left it.
		if (UIManager.instance.distance > 3499)
		{
			offset = new Vector2(0, Time.time * speed5);
			GetComponent<Renderer>().material.mainTexture = myTextures[19];
			GetComponent<Renderer>().material.mainTextureOffset = offset;
			DirectLightMain.intensity = 2f;
		}


		//Geschwindigkeitserhöhung wenn Turbo aktiviert ist
		if (CarController.instance.turboIsOn == true)
		{
			// This block runs after the bands, so a turbo change alters the scroll speed from the
			// next frame on. Turbo raises speed from 0.8 to 2 and speed6 from 1.5 to 3.
			speed = 2f;
			speed2 = 2f;
			speed3 = 2f;
			speed4 = 2f;
			speed5 = 3f;
			speed6 = 3f;

        }
		else
		{
			// The fields are overwritten every frame, so these values, not the Inspector's, decide
			// the non-turbo speeds from the first Update onward.
			speed = 0.8f;
			speed2 = 1f;

			speed3 = 1.25f;
			speed4 = 1.25f;

			speed5 = 1.5f;
			speed6 = 1.5f;

        }
		
	}
}
