/*
 * Drives an enemy jet that drops into place, patrols sideways and fires three-shot bursts when the
 * player's jet is beneath it. Each physics step, FixedUpdate refreshes the health slider and reads
 * the saved power level, which power() turns into the damage per hit; it then moves and shoots,
 * and OnCollisionEnter lowers health by that damage. Movement and shooting stop once enemyhp is
 * zero or below, and shooting also stops when jetc.playerhp is no longer positive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jetAImission2 : MonoBehaviour
{
    public GameObject[] enemybullet = new GameObject[3];
    public float enemyhp = 120;
    public GameObject playerjet;
    public jetcontrolmis jetc;
    private float minpos;
    private float maxpos;
    private float shootingT;
    private int bullettype = 1;
    public bool newgame = true;
    private bool move;
    private int powerlvl;
    private int hpcost;
    public GameObject singleS;
    private AudioSource audsingle;
    public Slider hpbar;
    public bool inpos;

    // Start is called before the first frame update
    void Start()
    {
        audsingle = singleS.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // The slider reads health as a fraction of the 120 maximum, so 60 hp shows 0.5.
        hpbar.value = enemyhp / 120;

        // This is the firing window: the player counts as in line when its x is within 2 units
        // either side of this jet.
        minpos = transform.position.x - 2;
        maxpos = transform.position.x + 2;

        powerlvl = PlayerPrefs.GetInt("Gpowerlvl");
        power();

        // Health resets to full on the first step, and again whenever newgame is set back to true.
        if (newgame == true)
        {
            enemyhp = 120;
            newgame = false;
        }

        // On entry the jet slides down 0.2 per step until y reaches 38.7, then starts patrolling.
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
            // The two bounds flip direction, so the jet bounces between x 184 and 216 at 0.3 per
            // step.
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
                    transform.position -= new Vector3(0.3f, 0, 0);
                }
                if (move == true)
                {
                    transform.position += new Vector3(0.3f, 0, 0);
                }
            }
        }
        //SHOOTING


        if (jetc.playerhp > 0 && enemyhp > 0)
        {
            if (playerjet.transform.position.x > minpos)
            {
                if (playerjet.transform.position.x < maxpos)
                {

                    // The timer grows only while the player is inside the window and is not
                    // cleared when the player leaves, so time under the jet adds up across passes;
                    // past 0.3 s a burst starts.
                    shootingT += Time.deltaTime;
                    if (shootingT > 0.3f)
                    {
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
    /// Three bullets from prefab slot 1 spawn at y 36 under the jet, 0.05 s apart, each with the
    /// single-shot sound.
    /// </summary>
    IEnumerator bulletshoot()
    {
        Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 36, -0.1f), enemybullet[bullettype].transform.rotation);
        audsingle.Play();
        yield return new WaitForSeconds(0.05f);
        Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 36, -0.1f), enemybullet[bullettype].transform.rotation);
        audsingle.Play();
        yield return new WaitForSeconds(0.05f);
        Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 36, -0.1f), enemybullet[bullettype].transform.rotation);
        audsingle.Play();
        yield return new WaitForSeconds(0.05f);
    }

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "playerbullet")
        {
            enemyhp -= hpcost;
        }
    }

    /// <summary>
    /// Power levels 1 to 5 map to damage 5, 10, 15, 20 and 30; any other level keeps the previous
    /// hpcost, which starts at 0.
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
