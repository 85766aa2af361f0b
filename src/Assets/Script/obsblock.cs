/*
 * Moves a falling obstacle and removes it when it leaves the screen, takes two player-bullet hits,
 * touches the player jet, or the mission player's HP reaches zero.
 */
using UnityEngine;

public class obsblock : MonoBehaviour {

    private jetcontrolmis jetcon;
    private AudioSource aud;
    private GameObject bullet;
    private int hp = 2;

    void Start()
    {
        // Both tag lookups happen once. The sound source belongs to a separate object, so it can
        // still play after this block is destroyed.
        jetcon = GameObject.FindWithTag("playerjet").GetComponent<jetcontrolmis>();
        aud = GameObject.FindWithTag("obsblock").GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // Falls 0.3 units per fixed step, so a block spawned at y 45 passes -5 after about 167
        // steps.
        transform.position -= new Vector3(0f, 0.3f, 0f);
        if (transform.position.y < -5f)
        {
            Destroy(this.gameObject);
        }

        if (hp <= 0)
        {
            
            Destroy(this.gameObject);
        }

        if (jetcon.playerhp <= 0)
        {
            Destroy(this.gameObject);
        }
    }

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "playerjet")
        {
            Destroy(this.gameObject);
            aud.Play();    
        }
        if(col.gameObject.tag == "playerbullet")
        {
            hp -= 1;

        }
    }

}
