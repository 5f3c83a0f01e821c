using UnityEngine;

/// <summary>
/// Removes an explosion object once explosionBulletTime seconds have passed.
/// </summary>
public class DeleteExplosion : MonoBehaviour
{
    public float explosionBulletTime = 1.5f;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = explosionBulletTime;
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer - Time.deltaTime;
        if (timer <= 0)
        {
            Destroy(gameObject);
        }
    }
}
