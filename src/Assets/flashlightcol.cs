/*
 * Tracks whether this object is touching objects tagged flight1 or flight2, setting the matching
 * flag on collision enter and clearing it on exit. If two objects with the same tag touch it, the
 * first exit clears the flag while the other is still touching.
 */
using UnityEngine;

public class flashlightcol : MonoBehaviour
{

    public bool flight1, flight2;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "flight1")
        {
            flight1 = true;
        }

        if (col.gameObject.tag == "flight2")
        {
            flight2 = true;
        }
    }


    public void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "flight1")
        {
            flight1 = false;
        }

        if (col.gameObject.tag == "flight2")
        {
            flight2 = false;
        }
    }
}
