using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Same sine fade as the image version, applied to a sprite.
/// </summary>
public class FadeSprite : MonoBehaviour {
    // Use this for initialization
    void Start() {
    }
    // Update is called once per frame
    void Update() {

        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, Mathf.Sin(Time.time));
    }
}
