/*
 * Moves its object up 1.5 units every physics step and destroys it once it passes y 100 or touches
 * an enemy jet, obstacle or enemy laser.
 */
using UnityEngine;

public class bulletmovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void FixedUpdate ()
    {
        this.transform.position += new Vector3(0, 1.5f, 0);

        if (this.transform.position.y > 100)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Any one of the three tags removes the bullet; contacts with other tags leave it flying.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "enemyjet")
        {
            Destroy(this.gameObject);
        }
        if(col.gameObject.tag == "obstacles")
        {
            Destroy(this.gameObject);
        }
        if(col.gameObject.tag == "enemylaser")
        {
            Destroy(this.gameObject);
        }
    }
}
