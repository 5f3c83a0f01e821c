using UnityEngine;

/// <summary>
/// Removes an explosion object once explosionBulletTime seconds have passed.
/// </summary>
public class DeleteExplosion : MonoBehaviour
{
    public float explosionBulletTime = 1.5f;
    private float timer4;
    // Start is called before the first frame update
    void Start()
    {
        timer4 = explosionBulletTime;
    }

    // Update is called once per frame
    void Update()
    {
        timer4 = timer4 - Time.deltaTime;
        if (timer4 <= 0)
        {
            Destroy(gameObject);
        }
    }
}
