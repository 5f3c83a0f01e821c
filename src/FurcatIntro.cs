using UnityEngine;

/// <summary>
/// Moves left at 2 units per second and removes itself after FurcatHide seconds.
/// </summary>
public class FurcatIntro : MonoBehaviour
{ 
    public float FurcatHide;
    private float timerFu;
    // Start is called before the first frame update
    void Start()
    {
        timerFu = FurcatHide;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(-1f, 0, 0) * 2F * Time.deltaTime);
        timerFu = timerFu - Time.deltaTime;


        if (timerFu <= 0)
        {
            Destroy(gameObject);

        }
    }
}
