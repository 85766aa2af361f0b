/*
 * Records which flashlight tag last entered this trigger. Each entry sets the flag whose tag
 * matches and clears any flag whose tag does not, and nothing here resets them on exit.
 */
using UnityEngine;

public class ch3coldetect : MonoBehaviour {

    public bool isflashed;
    public bool isflashed1;

	void Start () {
	
	}

	void Update () {

	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "flashlight")
        {

            isflashed = true;

        }
        else
        {
            isflashed = false;
        }
        if (col.gameObject.tag == "flashlight1")
        {

            isflashed1 = true;

        }
        else
        {
            isflashed1 = false;
        }
    }
}
