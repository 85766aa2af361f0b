/*
 * Drives the 500-health boss jet, which patrols, periodically winds up and dives downward, and
 * fires one of four randomly chosen patterns. Each physics step, FixedUpdate updates the slider,
 * refreshes hit damage, runs a three-phase rush cycle on top of the sideways patrol, then handles
 * firing; OnCollisionEnter subtracts damage. The rush flag ties these parts together: during a
 * dive the patrol timer and the shot timer pause, and shots wait until the jet is back above y 35.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class jetAImission5 : MonoBehaviour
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
    private int ranrushT = 1;
    private int powerlvl;
    private int hpcost;
    public GameObject singleS;
    public GameObject laserS;
    public GameObject tripleS;
    private AudioSource audsingle;
    private AudioSource audlaser;
    private AudioSource audtriple;
    public Slider hpbar;

    private float rdyrushtimer;
    private int attmode;
    private float rushtimer;
    private bool isrushforward;
    public bool inpos;


    void Start()
    {
        // Three separate sound sources serve the single, triple and laser patterns.
        audsingle = singleS.GetComponent<AudioSource>();
        audlaser = laserS.GetComponent<AudioSource>();
        audtriple = tripleS.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        hpbar.value = enemyhp / 500;

        minpos = transform.position.x - 5;
        maxpos = transform.position.x + 5;

        powerlvl = PlayerPrefs.GetInt("Gpowerlvl");
        power();

        if (newgame == true)
        {
            enemyhp = 500;
            newgame = false;
        }

        if (inpos == false)
        {
            if (transform.position.y > 35.8f)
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
            // With the 214 check, the jet turns back above x 214 and below x 186, moving at 0.25
            // per step.
            if (transform.position.x > 216)
            {
                move = false;
            }
            if (transform.position.x > 214)
            {
                move = false;
            }
            if (transform.position.x < 186)
            {
                move = true;
            }

            if (enemyhp > 0)
            {
                if (move == false)
                {
                    transform.position -= new Vector3(0.25f, 0, 0);
                    if (isrushforward == false)
                    {
                        rdyrushtimer += Time.deltaTime;
                    }
                }
                if (move == true)
                {
                    transform.position += new Vector3(0.25f, 0, 0);
                    if (isrushforward == false)
                    {
                        rdyrushtimer += Time.deltaTime;
                    }
                }

                // During wind-up, once patrol time reaches ranrushT (1 s at first), the jet rises
                // 0.1 per step toward y 40 for 0.5 s, then the dive starts.
                if (rdyrushtimer >= ranrushT && isrushforward == false)
                {
                    rushtimer += Time.deltaTime;
                    if (transform.position.y < 40)
                    {
                        transform.position += new Vector3(0, 0.1f, 0);
                    }
                    if (rushtimer >= 0.5f)
                    {
                        isrushforward = true;
                        rushtimer = 0;
                    }
                }
                // During the dive the jet drops 1 per step down to y 7 for 0.6 s, then picks the
                // next wait of 4 to 9 s and clears both timers.
                if (isrushforward == true)
                {
                    rushtimer += Time.deltaTime;
                    if (transform.position.y > 7)
                    {
                        transform.position -= new Vector3(0, 1, 0);
                    }
                    if (rushtimer >= 0.6f)
                    {
                        ranrushT = Random.Range(4, 10);
                        isrushforward = false;
                        rdyrushtimer = 0;
                        rushtimer = 0;
                    }
                }
                // Whenever it is not diving, the jet climbs 0.5 per step back to y 35.8. During
                // wind-up this climb and the 0.1 rise add together.
                if (isrushforward == false)
                {
                    if (transform.position.y < 35.8f)
                    {
                        transform.position += new Vector3(0, 0.5f, 0);
                    }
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
                    // The shot timer is frozen during a dive, and a ready shot still waits until
                    // the jet is back above y 35. It fires on the first step after the jet returns
                    // with the player in the ±5 window.
                    if (isrushforward == false)
                    {
                        shootingT += Time.deltaTime;
                    }
                    if (shootingT > 0.8f)
                    {
                        if (transform.position.y > 35)
                        {
                            // The pattern for the next shot is chosen right after this one starts.
                            // The coroutine receives the current value as its argument, so the
                            // re-roll cannot change the volley in flight. The first shot uses
                            // pattern 3.
                            StartCoroutine(bulletshoot(bullettype));
                            bullettype = Random.Range(0, 4);
                            shootingT = 0;
                        }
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
    /// Pattern 0 fires one shot at y 32. Pattern 1 fires two shots 0.05 s apart, with the triple
    /// sound after the second. Pattern 2 fires two centred shots plus one 6 units to each side at y
    /// 35. Pattern 3 fires four lasers stacked at y 6.
    /// </summary>
    IEnumerator bulletshoot(int bullettype)
    {
        if (bullettype == 0)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 32, -0.1f), enemybullet[bullettype].transform.rotation);
            audsingle.Play();
            yield return new WaitForSeconds(0.05f);
        }
        if (bullettype == 1)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 32, -0.1f), enemybullet[bullettype].transform.rotation);
            yield return new WaitForSeconds(0.05f);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 32, -0.1f), enemybullet[bullettype].transform.rotation);
            audtriple.Play();
        }
        if (bullettype == 2)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 35, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 35, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x - 6, 35, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x + 6, 35, -0.1f), enemybullet[bullettype].transform.rotation);
            audsingle.Play();
            yield return new WaitForSeconds(0.3f);
        }
        if (bullettype == 3)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 6, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 6, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 6, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 6, -0.1f), enemybullet[bullettype].transform.rotation);
            audlaser.Play();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Each hit by a playerbullet-tagged object removes hpcost. Health may go negative, which halts
    /// movement and firing.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "playerbullet")
        {
            enemyhp -= hpcost;
        }
    }

    /// <summary>
    /// Levels 1 to 5 give 5, 10, 15, 20 and 30 damage; other levels leave hpcost as it was, which
    /// is 0 before any match.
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
