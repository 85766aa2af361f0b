/*
 * Latches collision contact for a ghost: hitplayer turns true on touching a MainCamera-tagged
 * object and nothing here clears it, while hitwall follows wall contact on enter and exit.
 */
using UnityEngine;

public class ch31ghostcol : MonoBehaviour {
    public bool hitplayer;
    public bool hitwall;

	void Start () {
	}
	
	void Update () {
	
	}

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "MainCamera")
        {
            hitplayer = true;
        }
        if (col.gameObject.tag == "wall")
        {
            hitwall = true;
        }
    }
    public void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "MainCamera")
        {

        } 
        if (col.gameObject.tag == "wall")
        {
            hitwall = false;
        }
    }
}
