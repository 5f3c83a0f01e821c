using UnityEngine;

/// <summary>
/// Moves left at 2 units per second and removes itself after FurcatHide seconds.
/// </summary>
public class FurcatIntro : MonoBehaviour
{ 
    public float FurcatHide;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = FurcatHide;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(-1f, 0, 0) * 2F * Time.deltaTime);
        timer = timer - Time.deltaTime;


        if (timer <= 0)
        {
            Destroy(gameObject);

        }
    }
}
