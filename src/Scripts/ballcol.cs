using UnityEngine;
using UnityEngine.UI;

public class ballcol : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        // Removes balls that fall below y 0 or hit anything tagged "plate".
        if (this.transform.position.y<0)
        {
            Destroy(this.gameObject);
        }

    }

    public void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "plate")
        {
            Destroy(this.gameObject);

        }
    }

}
