using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Alpha follows sin of time, so values below zero act as fully hidden.
/// </summary>
public class FadeInOutImage : MonoBehaviour {
    // Use this for initialization
    void Start() {
    }
    // Update is called once per frame
    void Update() {

        GetComponent<RawImage>().color = new Color(1f, 1f, 1f, Mathf.Sin(Time.time));
    }
}
