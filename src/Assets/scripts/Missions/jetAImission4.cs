/*
 * Controls a laser enemy with 180 health that patrols and charges while visible, then goes dark
 * and fires a pair of lasers when the player passes under it. Component lookups happen in
 * FixedUpdate, while all movement, timers and visuals run in Update, so the timers here use frame
 * time. Two timers form a cycle: rdyshoottimer counts visible patrol time up to a random
 * threshold, then shoottimer counts 4 s of darkness before isdisappear arms the shot, and firing
 * resets the cycle. power() and OnCollisionEnter handle damage as in the other mission jets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jetAImission4 : MonoBehaviour
{
    public GameObject[] enemybullet = new GameObject[4];
    public float enemyhp;
    public GameObject playerjet;
    public jetcontrolmis jetc;
    private float minpos;
    private float maxpos;
    private float shootingT;
    private int bullettype = 3;
    public bool newgame = true;
    private bool move;
    private int ranshootT = 5;
    private int powerlvl;
    private int hpcost;
    public GameObject laserS;
    private AudioSource audlaser;
    public Slider hpbar;

    public GameObject redbar;
    public GameObject greenbar;
    private Image redbarimg;
    private Image greenbarimg;
    private float rdyshoottimer;
    private float shoottimer;
    private bool isdisappear;
    public bool inpos;

    /// <summary>
    /// Caches the laser audio source and the two bar images each physics step for Update to use.
    /// </summary>
    void FixedUpdate()
    {
        audlaser = laserS.GetComponent<AudioSource>();
        redbarimg = redbar.GetComponent<Image>();
        greenbarimg = greenbar.GetComponent<Image>();
    }

    void Update()
    {
        Renderer rend = GetComponent<Renderer>();
        Material mat = rend.material;

        // The slider shows health as a share of 180, so 90 hp gives 0.5.
        hpbar.value = enemyhp / 180;

        minpos = transform.position.x - 3;
        maxpos = transform.position.x + 3;

        powerlvl = PlayerPrefs.GetInt("Gpowerlvl");
        power();

        if (newgame == true)
        {
            enemyhp = 180;
            newgame = false;
        }

        if (inpos == false)
        {
            if (transform.position.y > 38.7f)
            {
                transform.position -= new Vector3(0, 0.2f, 0);
            }
            else
            {
                inpos = true;
            }
        }

        if (inpos == true)
        {
            if (transform.position.x > 216)
            {
                move = false;
            }

            if (transform.position.x < 184)
            {
                move = true;
            }

            if (enemyhp > 0)
            {
                if (move == false)
                {
                    transform.position -= new Vector3(0.2f, 0, 0);
                    // The charge timer advances only while the jet is moving and not yet armed.
                    if (isdisappear == false)
                    {
                        rdyshoottimer += Time.deltaTime;
                    }
                }
                if (move == true)
                {
                    transform.position += new Vector3(0.2f, 0, 0);
                    if (isdisappear == false)
                    {
                        rdyshoottimer += Time.deltaTime;
                    }
                }

                // Once charge time reaches the threshold (5 s at first, later 2 to 4 s), the jet
                // goes dark. Lerp at t = 1 yields plain black, so emission turns off and both bar
                // images become fully transparent. After 4 s of this the shot is armed.
                if (rdyshoottimer >= ranshootT)
                {
                    shoottimer += Time.deltaTime;
                    mat.SetColor("_EmissionColor", Color.Lerp(Color.white, Color.black, 1f));
                    redbarimg.color = new Color(redbarimg.color.r, redbarimg.color.g, redbarimg.color.b, 0);
                    greenbarimg.color = new Color(greenbarimg.color.r, greenbarimg.color.g, greenbarimg.color.b, 0);
                    if (shoottimer >= 4f)
                    {
                        isdisappear = true;
                        shoottimer = 0;
                    }
                }
                // While charging, emission is white and both bars are opaque.
                if (isdisappear == false && rdyshoottimer < ranshootT)
                {
                    mat.SetColor("_EmissionColor", Color.Lerp(Color.black, Color.white, 1f));
                    redbarimg.color = new Color(redbarimg.color.r, redbarimg.color.g, redbarimg.color.b, 1);
                    greenbarimg.color = new Color(greenbarimg.color.r, greenbarimg.color.g, greenbarimg.color.b, 1);
                }
            }
        }
        Debug.Log(isdisappear);
        Debug.Log(ranshootT);
        //SHOOTING

        if (jetc.playerhp > 0 && enemyhp > 0)
        {
            if (playerjet.transform.position.x > minpos)
            {
                // Only an armed jet counts time with the player inside the ±3 window. After 0.5 s
                // it fires, re-rolls the threshold to 2, 3 or 4 s (upper bound excluded) and
                // returns to the visible charging state.
                if (playerjet.transform.position.x < maxpos && isdisappear == true)
                {
                    shootingT += Time.deltaTime;
                    if (shootingT > 0.5f)
                    {
                        rdyshoottimer = 0;
                        ranshootT = Random.Range(2, 5);
                        isdisappear = false;
                        StartCoroutine(bulletshoot());
                        shootingT = 0;
                    }
                }
            }
        }
        else
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
    }

    /// <summary>
    /// Spawns two slot-3 laser prefabs at the same point at y 10, with one sound.
    /// </summary>
    IEnumerator bulletshoot()
    {
        Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 10, -0.1f), enemybullet[bullettype].transform.rotation);
        Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 10, -0.1f), enemybullet[bullettype].transform.rotation);
        audlaser.Play();
        yield return new WaitForSeconds(0.2f);
    }

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "playerbullet")
        {
            enemyhp -= hpcost;
        }
    }

    /// <summary>
    /// Levels 1 to 5 map to 5, 10, 15, 20 and 30 damage; other values keep the current hpcost.
    /// </summary>
    private void power()
    {
        if (powerlvl == 1)
        {
            hpcost = 5;
        }
        if (powerlvl == 2)
        {
            hpcost = 10;
        }
        if (powerlvl == 3)
        {
            hpcost = 15;
        }
        if (powerlvl == 4)
        {
            hpcost = 20;
        }
        if (powerlvl == 5)
        {
            hpcost = 30;
        }
    }
}
