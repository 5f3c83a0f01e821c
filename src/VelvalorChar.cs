using UnityEngine;

/// <summary>
/// Drifts right with vertical jitter at 2 units per second, then removes itself after VelvalorHide
/// seconds.
/// </summary>
public class VelvalorChar : MonoBehaviour
{

    public float VelvalorHide;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = VelvalorHide;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(1f, Random.Range(-0.4f, 0.4f), 0) * 2F * Time.deltaTime);
        timer = timer - Time.deltaTime;


        if (timer <= 0)
        {
            Destroy(gameObject);

        }
    }
}
