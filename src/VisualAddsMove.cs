/*
 * Moves a decorative object along its local x axis and destroys it after destroyTimer seconds; two
 * flags choose its vertical drift.
 */
using UnityEngine;

public class VisualAddsMove : MonoBehaviour
{
    public float speed = 1.5f;

    public bool isCrazyCarLeft;
    public bool isCrazyCarRight;

    private float timer;
    public float destroyTimer = 4f;

    void Start()
    {
        timer = destroyTimer;

    }

    void Update()
    {
        // With no flag, the object jitters up to 0.3 each frame. One flag gives a steady 0.1 drift
        // down or up, and with both flags it stays still until the timer runs out.
        if (isCrazyCarLeft == false && isCrazyCarRight == false)
        {
            transform.Translate(new Vector3(1, Random.Range(-0.3f, 0.3f), 0) * speed * Time.deltaTime);
        }
        else if (isCrazyCarLeft == true && isCrazyCarRight == false)
        {
            transform.Translate(new Vector3(1, -0.1f, 0) * speed * Time.deltaTime);
        }
        else if (isCrazyCarLeft == false && isCrazyCarRight == true)
        {
            transform.Translate(new Vector3(1, 0.1f, 0) * speed * Time.deltaTime);
        }

        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            Destroy(gameObject);

        }
    }
}
