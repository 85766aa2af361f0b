/*
 * Drives an enemy jet for a versus round. Each frame it applies its level tier, patrols along x
 * between 184 and 216, fires bullet patterns while the player jet is near, and takes damage from
 * player bullets at a rate set by the saved power level. Its level is loaded from PlayerPrefs at
 * the start of each round and saved again after a win. When its hitpoints reach zero it shows a
 * win message. Two seconds later it raises and stores the level, clears flags on menucon, jetc and
 * cbullet, hides the in-game buttons and swaps the jet game object for the menu object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class vsai : MonoBehaviour {
    public choosebullet cbullet;
    public GameObject playerjet;
    public jetcontrol jetc;

    /// <summary>
    /// Pattern index 0–3 into enemybullet, rerolled every frame by enemyailvl within the tier's
    /// range.
    /// </summary>
    private int bullettype;

    private float minpos;
    private float maxpos;
    private float stayminpos;
    private float staymaxpos;
    private float shootingT;

    private bool move;
    private int powerlvl;
    private int hpcost;

    private int enemylvlhp;

    public GameObject wingame;
    private Text wintxt;
    private float losetimer;
    public GameObject jetgame;

    public GameObject backtomenu;

    /// <summary>
    /// Index into jettextures chosen by tier: 0, 1 or 2.
    /// </summary>
    private int jetnum;
    /// <summary>
    /// Reach to the left and right of this jet's x within which the player must be for it to patrol
    /// and shoot; overwritten every frame by enemyailvl.
    /// </summary>
    public int minr;
    public int maxr;

    /// <summary>
    /// Seconds that must accumulate in shootingT between volleys; 0.5, 0.4 or 0.3 by tier.
    /// </summary>
    private float shoott;
    private float holdshoottimer;

    private Renderer ren;

    public Texture[] jettextures = new Texture[3];

    public GameObject[] enemybullet = new GameObject[4];
    public float enemyhp = 100;

    public int shootpower;

    /// <summary>
    /// The value 1 only applies until the first new-game load replaces it from PlayerPrefs.
    /// </summary>
    private int enemylvl = 1;

    /// <summary>
    /// While true, the next Update loads the level, applies its tier, refills enemyhp and clears
    /// the flag.
    /// </summary>
    public bool newgame = true;

    public GameObject singleS;
    public GameObject laserS;
    public GameObject tripleS;

    private AudioSource audsingle;
    private AudioSource audlaser;
    private AudioSource audtriple;

    public menucontrol menucon;
    public GameObject arrowleftbtn;
    public GameObject arrowrrightbtn;
    public GameObject firebtn;
    public GameObject choosebbtn;
    public GameObject pausebtn;

    void Start ()
    {
        wintxt = wingame.GetComponent<Text>();
        ren = GetComponent<Renderer>();

        audsingle = singleS.GetComponent<AudioSource>();
        audlaser = laserS.GetComponent<AudioSource>();
        audtriple = tripleS.GetComponent<AudioSource>();
    }
    private bool canmove = true;
    void Update ()
    {
        // Reapplies the tier texture every frame; Renderer.material is this renderer's own
        // material instance.
        Material mat = ren.material;
        mat.SetTexture("_MainTex", jettextures[jetnum]);

        // Uses minr and maxr from the previous frame's enemyailvl, or the inspector values on the
        // first frame. Example: at level 4 with the jet at x 210, 210 − 4 and 210 + 4 give an open
        // window from 206 to 214.
        minpos = this.transform.position.x - minr;
        maxpos = this.transform.position.x + maxr;

        stayminpos = playerjet.transform.position.x - 10;
        staymaxpos = playerjet.transform.position.x + 10;

        // Read every frame, so a power change applies mid-round; a value outside 1–5 leaves hpcost
        // at its last value, which starts at 0.
        powerlvl = PlayerPrefs.GetInt("Gpowerlvl");
        power();

        
        // Runs every frame, so it refreshes the tier and the pattern roll and also moves the jet
        // 0.2 units when canmove is set.
        enemyailvl();

        if(newgame)
        {
            // PlayerPrefs.GetInt returns 0 when the key is absent, which falls into the lowest
            // tier with 140 hitpoints.
            enemylvl = PlayerPrefs.GetInt("Genemylvl");
            // This call applies the tier of the loaded level, so enemylvlhp matches it before the
            // hitpoints are refilled.
            enemyailvl();
            enemyhp = enemylvlhp;
            newgame = false;
        }

        // Flips direction at the edges so the jet patrols between 184 and 216; between them move
        // keeps its last value.
        if (this.transform.position.x > 216)
        {
            move = false;
        }

        if (this.transform.position.x < 184)
        {
            move = true;
        }

        // canmove gates the patrol step in enemyailvl, so the jet only moves while the player is
        // inside the window.
        if(playerjet.transform.position.x > minpos && playerjet.transform.position.x < maxpos)
        {
            canmove = true;
        }
        else
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            canmove = false;
        }

        // Firing happens only while both jets still have hitpoints.
        if(jetc.playerhp>0 && enemyhp>0)
        {
            if(playerjet.transform.position.x > minpos && playerjet.transform.position.x < maxpos)
            {
                // The timer only advances while the player is in the window, so leaving pauses the
                // count without resetting it. At shoott 0.3 a volley starts on the first frame
                // after 0.3 s spent inside.
                shootingT += Time.deltaTime;
                if (shootingT > shoott)
                {
                    StartCoroutine(bulletshoot(bullettype));
                    shootingT = 0;
                }
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            }
        }

        // Runs on every frame while hitpoints are at or below zero; losetimer times the two-second
        // win display.
        if (enemyhp<=0)
        {
            losetimer += Time.deltaTime;
            wintxt.text = "YEAH~!";

            if(losetimer>2)
            {
                wintxt.text = "";
                jetc.playernewgame = true;
                newgame = true;
                losetimer = 0;

                canmove = true;
                // The raised level is saved so the next round's new-game load picks it up, e.g.
                // winning at level 5 stores 6 and moves to the top tier.
                enemylvl++;
                PlayerPrefs.SetInt("Genemylvl", enemylvl);

                // Clears the menu's play flags and hides the arrow, fire, choose-bullet and pause
                // buttons before the menu object is shown.
                menucon.isenter = false;
                menucon.isplaygame = false;
                arrowleftbtn.SetActive(false);
                arrowrrightbtn.SetActive(false);
                firebtn.SetActive(false);
                choosebbtn.SetActive(false);
                pausebtn.SetActive(false);
                jetc.enterjetvs = false;
                menucon.x = 0;
                cbullet.ingame = false;
                jetgame.SetActive(false);
                backtomenu.SetActive(true);
            }

        }
        else
        {
            wintxt.text = "";
        }     
    }

    /// <summary>
    /// Spawns one volley of enemybullet[bullettype] at the jet's x. Pattern 0 is one shot at y 74;
    /// 1 is two shots and a third 0.05 s later; 2 is three shots at x − 1, x and x + 1; 3 is four
    /// shots at y 27. Each pattern plays its own sound. The pattern is passed in, so a reroll
    /// during the wait does not change it.
    /// </summary>
    IEnumerator bulletshoot(int bullettype)
    {
        if(bullettype == 0)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 74, -0.1f), enemybullet[bullettype].transform.rotation);
            audsingle.Play();
            yield return new WaitForSeconds(0.05f);
        }
        if (bullettype == 1)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 74, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 74, -0.1f), enemybullet[bullettype].transform.rotation);
            audtriple.Play();

            yield return new WaitForSeconds(0.05f);

            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 74, -0.1f), enemybullet[bullettype].transform.rotation);
        }
        if(bullettype == 2)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x-1, 74, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 74, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x + 1, 74, -0.1f), enemybullet[bullettype].transform.rotation);
            audsingle.Play();

            yield return new WaitForSeconds(0.3f);
        }
        if (bullettype == 3)
        {
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 27, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 27, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 27, -0.1f), enemybullet[bullettype].transform.rotation);
            Instantiate(enemybullet[bullettype], new Vector3(transform.position.x, 27, -0.1f), enemybullet[bullettype].transform.rotation);
            audlaser.Play();

            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Each contact with a player bullet costs hpcost; at level 6 with power level 5 it takes 200 /
    /// 30, rounded up to 7 hits.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "playerbullet")
        {
            enemyhp -= hpcost;
        }
    }
    /// <summary>
    /// Maps power levels 1 to 5 to damage of 5, 10, 15, 20 and 30 per hit.
    /// </summary>
    private void power()
    {
        if(powerlvl == 1)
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
    /// <summary>
    /// Sets texture, pattern range, fire interval, hitpoints, shootpower and window for the current
    /// tier. It then steps 0.2 units in the move direction if canmove is set. Integer Random.Range
    /// excludes its maximum, so the patterns are 0–1, 0–2 and 1–3 by tier. The tier ranges cover
    /// every integer without overlap, so exactly one block runs.
    /// </summary>
    private void enemyailvl()
    {
        if(enemylvl <= 2)
        {
            jetnum = 0;
            bullettype = Random.Range(0, 2);
            shoott = 0.5f;
            enemylvlhp = 140;
            shootpower = 10;
            minr = 5;
            maxr = 5;

            if (canmove)
            {
                if (move == false)
                {
                    transform.position -= new Vector3(0.2f, 0, 0);
                }
                if (move == true)
                {
                    transform.position += new Vector3(0.2f, 0, 0);
                }
            }
        }

        if(enemylvl <=5 && enemylvl >=3)
        {
            jetnum = 1;
            bullettype = Random.Range(0, 3);
            shoott = 0.4f;
            enemylvlhp = 160;
            shootpower = 15;
            minr = 4;
            maxr = 4;

            if (canmove)
            {
                if (move == false)
                {
                    transform.position -= new Vector3(0.2f, 0, 0);
                }
                if (move == true)
                {
                    transform.position += new Vector3(0.2f, 0, 0);
                }
            }
        }

        if(enemylvl>=6)
        {
            shoott = 0.3f;
            jetnum = 2;
            bullettype = Random.Range(1, 4);
            enemylvlhp = 200;
            shootpower = 20;
            minr = 3;
            maxr = 3;

            if (canmove)
            {
                if (move == false)
                {
                    transform.position -= new Vector3(0.2f, 0, 0);
                }
                if (move == true)
                {
                    transform.position += new Vector3(0.2f, 0, 0);
                }
            }
        }
    }
}
