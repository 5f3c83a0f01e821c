/*
 * Plays sound effects for other scripts through one shared instance that survives scene loads.
 * Each method loads a clip into a fixed source and starts it. The Randomize variants first pick
 * one clip from their arguments and a pitch between lowPitchRange and highPitchRange.
 */
using UnityEngine;

/// <summary>
/// Singleton holding sound sources; each Play or Randomize method plays on the source its number
/// names (none for efxSource, Bullet for efxSource7), so starting it again cuts off that source's
/// current clip.
/// </summary>
public class SoundManager : MonoBehaviour {
    public AudioSource efxSource;
    public AudioSource efxSource2;
    public AudioSource efxSource3;
    public AudioSource efxSource4;
    public AudioSource efxSource5;
    public AudioSource efxSource6;
    public AudioSource efxSource7;
    public AudioSource efxSource11;
    public AudioSource musicSource;
    public AudioSource musicSourceMain;
    public AudioSource musicSourceMain2;
    public AudioSource musicSourceMain3;
    public AudioSource musicSourceMain4;
    public AudioSource musicRain;

    public static SoundManager instance;

    public float lowPitchRange = .95f;
    public float highPitchRange = 1.05f;


    /// <summary>
    /// The first SoundManager to wake becomes instance; a later one destroys its own GameObject, so
    /// callers keep reaching the first. DontDestroyOnLoad then keeps the object across scene loads.
    /// </summary>
    void Awake()
    {

        if (instance == null)
        {

            instance = this;

        }

        else if (instance != this)
        {

            Destroy(gameObject);

        }


        DontDestroyOnLoad(gameObject);
    }


    public void PlaySingle(AudioClip clip)
    {
        // The pitch left on efxSource by an earlier RandomizeSfx call is not reset, so this clip
        // plays at that pitch; PlaySingle3 shares this with RandomizeSfx3.
        efxSource.clip = clip;

        efxSource.Play();
    }

    public void PlaySingle2(AudioClip clip)
    {
        efxSource2.clip = clip;

        efxSource2.Play();
    }

    public void PlaySingle3(AudioClip clip)
    {
        efxSource3.clip = clip;

        efxSource3.Play();
    }
    public void PlaySingle4(AudioClip clip)
    {
        efxSource4.clip = clip;

        efxSource4.Play();
    }
    public void PlaySingle6(AudioClip clip)
    {
        efxSource6.clip = clip;

        efxSource6.Play();
    }
    public void RandomizeSfx(params AudioClip[] clips)
    {
        // The integer maximum is excluded, so the index stays within clips. An empty call gives
        // index 0, and the array access throws.
        int randomIndex = Random.Range(0, clips.Length);

        // With the defaults the pitch lands between 0.95 and 1.05, a change of up to 5% either
        // way, and it stays on the source afterwards.
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        efxSource.pitch = randomPitch;

        efxSource.clip = clips[randomIndex];

        efxSource.Play();

    }

    public void RandomizeSfx3(params AudioClip[] clips)
    {
        int randomIndex = Random.Range(0, clips.Length);

        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        efxSource3.pitch = randomPitch;

        efxSource3.clip = clips[randomIndex];

        efxSource3.Play();

    }

    public void RandomizeSfx5(params AudioClip[] clips)
    {
        int randomIndex = Random.Range(0, clips.Length);

        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        efxSource5.pitch = randomPitch;

        efxSource5.clip = clips[randomIndex];

        efxSource5.Play();

    }

    public void RandomizeSfxBullet(params AudioClip[] clips)
    {
        int randomIndex = Random.Range(0, clips.Length);

        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        efxSource7.pitch = randomPitch;

        efxSource7.clip = clips[randomIndex];

        efxSource7.Play();

    }

    public void RandomizeSfx11(params AudioClip[] clips)
    {
        int randomIndex = Random.Range(0, clips.Length);

        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        efxSource11.pitch = randomPitch;

        efxSource11.clip = clips[randomIndex];

        efxSource11.Play();

    }

}
