/*
 * Animates a Text through "Loading.", "Loading.." and "Loading..." at half a second per step, and
 * the timer wraps to 0 after 1.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadfont : MonoBehaviour
{

    Text fonttxt;
    float timer;

    // Use this for initialization
    void Start()
    {
        fonttxt = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer <= 0.5f)
        {
            fonttxt.text = "Loading.";
        }
        if (timer > 0.5f && timer <= 1f)
        {
            fonttxt.text = "Loading..";
        }
        if (timer > 1f && timer <= 1.5f)
        {
            fonttxt.text = "Loading...";
        }
        if (timer > 1.5f)
        {
            timer = 0f;
        }
    }
}
