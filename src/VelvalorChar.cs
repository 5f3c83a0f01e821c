using UnityEngine;

/// <summary>
/// Drifts right with vertical jitter at 2 units per second, then removes itself after VelvalorHide
/// seconds.
/// </summary>
public class VelvalorChar : MonoBehaviour
{

    public float VelvalorHide;
    private float timerF;
    // Start is called before the first frame update
    void Start()
    {
        timerF = VelvalorHide;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(1f, Random.Range(-0.4f, 0.4f), 0) * 2F * Time.deltaTime);
        timerF = timerF - Time.deltaTime;


        if (timerF <= 0)
        {
            Destroy(gameObject);

        }
    }
}
