/*
 * Runs a catching game with a coloured plate that the player steps left and right, kept between x
 * 184 and 216. Every 15 seconds the plate takes a random colour, and the range of colours widens
 * as play time grows. A ball of the matching colour adds to that colour's count, while any other
 * colour costs a life. At zero lives, or when a quit countdown started by isquiting runs out, a
 * game-over screen shows for three seconds. The counts are then added to the totals saved in
 * PlayerPrefs, all state is reset and control returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class plate : MonoBehaviour {

    /// <summary>
    /// Starts at 3 and is set back to 3 on each new game and after the game-over delay.
    /// </summary>
    private int life=3;
    public GameObject lifet;
    /// <summary>
    /// Indices 0 to 3 pair with white, yellow, red and purple balls in OnCollisionEnter.
    /// </summary>
    public Texture[] platetextures = new Texture[5];

    private int colnum;
    /// <summary>
    /// Candidate colour index, rerolled every step once gametimer passes 5 s but shown only at the
    /// next 15-second change.
    /// </summary>
    public int platenum;
    private float platechange;
    private int score;
    private Renderer ren;
    /// <summary>
    /// Colour index currently shown; catches are judged against this value, not platenum.
    /// </summary>
    private int platenumint;
    private float gametimer;

    /// <summary>
    /// Correct catches in this game; added to the saved totals at game over and then zeroed.
    /// </summary>
    private int whitenum;
    private int yellownum;
    private int rednum;
    private int purplenum;
    public GameObject whitet;
    public GameObject yellowt;
    public GameObject redt;
    public GameObject purplet;
    private Text whitetxt;
    private Text yellowtxt;
    private Text redtxt;
    private Text purpletxt;
    private Text lifetxt;

    public GameObject gameovert;
    private Text gameovertxt;

    public bool islose;
    private float losetimer;
    public GameObject ballgame;

    public GameObject backtomenu;
    public bool playernewgame=true;

    public BallAi ballscript;

    /// <summary>
    /// Saved totals, read again from PlayerPrefs every step.
    /// </summary>
    private int white;
    private int yellow;
    private int red;
    private int purple;

    public GameObject correct;
    public GameObject wrong;

    private AudioSource audcorrect;
    private AudioSource audwrong;

    public menucontrol menucon;
    public GameObject arrowleftbtn;
    public GameObject arrowrrightbtn;
    public GameObject pausebtn;

    public bool isplayballgame;
    public bool enterballgame;

    /// <summary>
    /// Keeps the lose sound to a single play per game over; rearmed by playernewgame.
    /// </summary>
    private bool loseplay=true;
    public GameObject lose;
    private AudioSource audlose;

    private float quittimer;
    /// <summary>
    /// Quit countdown in seconds, starting at 4 and set back to 4 when it expires or is cancelled.
    /// </summary>
    private float quitgametimer=4;
    public GameObject quitcounter;
    public GameObject quittext;
    private Text quitcountertxt;
    private bool isquitting;
	// Use this for initialization
	void Start () {
        ren = GetComponent<Renderer>();
        whitetxt = whitet.GetComponent<Text>();
        yellowtxt = yellowt.GetComponent<Text>();
        redtxt = redt.GetComponent<Text>();
        purpletxt = purplet.GetComponent<Text>();
        gameovertxt = gameovert.GetComponent<Text>();
        lifetxt = lifet.GetComponent<Text>();

        audcorrect = correct.GetComponent<AudioSource>();
        audwrong = wrong.GetComponent<AudioSource>();
        audlose = lose.GetComponent<AudioSource>();

        quitcountertxt = quitcounter.GetComponent<Text>();
    }
	
	void FixedUpdate () {

        // Keeps the arrow and pause buttons visible every step while the flag is set.
        if (enterballgame)
        {
            arrowleftbtn.SetActive(true);
            arrowrrightbtn.SetActive(true);
            pausebtn.SetActive(true);
        }

        // Restores lives, the sound flag, the quit state and the start position once, on the first
        // step after a new game is flagged.
        if(playernewgame)
        {
            life = 3;
            loseplay = true;
            isquitting = false;
            transform.position = new Vector3(200, 5, -0.1f);
            playernewgame = false;
        }
        

        // Reading the totals afresh each step means the game-over addition always starts from the
        // stored value.
        white = PlayerPrefs.GetInt("Gwhiteballnum");
        yellow = PlayerPrefs.GetInt("Gyellowballnum");
        red = PlayerPrefs.GetInt("Gredballnum");
        purple = PlayerPrefs.GetInt("Gpurpleballnum");

        platechange += Time.deltaTime;
        gametimer += Time.deltaTime;

        Material mat = ren.material;

        // The countdown only runs while lives remain.
        if(isquitting && life >0)
        {
            quitgametimer -= Time.deltaTime;
            quitcounter.SetActive(true);
            quittext.SetActive(true);
        }
        if(!isquitting)
        {
            quitcounter.SetActive(false);
            quittext.SetActive(false);
        }

        // The cast truncates, so the counter reads 3, 2 and then 1; for example, 2.7 shows as 2.
        if(quitgametimer > 1 && quitgametimer < 4)
        {
            quitcountertxt.text = "" + (int)quitgametimer;
        }

        // When the countdown reaches 1, about three seconds after quitting starts, life is set to
        // 0 and the game-over branch takes over.
        if (quitgametimer <= 1)
        {
            quitcounter.SetActive(false);
            quittext.SetActive(false);
            life = 0;
            quitgametimer = 4;
            isquitting = false;
        }

        // Runs every step while lives are at zero; losetimer gives a three-second game-over
        // screen, and ballscript.gametimer is held at 0 throughout.
        if(life<=0)
        {
           
            losetimer += Time.deltaTime;
            life = 0;
            ballscript.gametimer = 0;

            if(loseplay)
            {
                audlose.Play();
                loseplay = false;
            }

            gameovertxt.text = "GameOver";
            islose = true;
            
            // After 3 s the session counts are added to the saved totals, so 12 stored whites plus
            // 4 caught saves 16. Then every counter, timer, the texture and the x position are
            // reset and the ball game gives way to the menu.
            if(losetimer>3)
            {
                white = white + whitenum;
                yellow = yellow + yellownum;
                red = red + rednum;
                purple = purple + purplenum;
                PlayerPrefs.SetInt("Gwhiteballnum", white);
                PlayerPrefs.SetInt("Gyellowballnum", yellow);
                PlayerPrefs.SetInt("Gredballnum", red);
                PlayerPrefs.SetInt("Gpurpleballnum", purple);

                gameovertxt.text = "";
                platenumint = 0;
                islose = false;
                life = 3;
                // Texture 0 matches platenumint being set to 0, so the first 15 seconds of the
                // next game judge against index 0.
                mat.SetTexture("_MainTex", platetextures[0]);
                whitenum = 0;
                yellownum = 0;
                rednum = 0;
                purplenum = 0;
                gametimer = 0;
                ballscript.balltime = 10;
                platechange = 0;
                losetimer = 0;
                transform.position = new Vector3(200, this.transform.position.y, this.transform.position.z);
                menucon.isenter = false;
                menucon.isplaygame = false;
                arrowleftbtn.SetActive(false);
                arrowrrightbtn.SetActive(false);
                pausebtn.SetActive(false);
                // The next step applies the new-game reset for lives, the sound flag and the start
                // position.
                playernewgame = true;
                ballgame.SetActive(false);
                backtomenu.SetActive(true);

            }
            
        }
        if(life>0)
        {
            gameovertxt.text = "";
        }

        lifetxt.text = "LIFE : " + life.ToString();
        whitetxt.text = "X" + whitenum.ToString();
        yellowtxt.text = "X" + yellownum.ToString();
        redtxt.text = "X" + rednum.ToString();
        purpletxt.text = "X" + purplenum.ToString();

        

        
       

        // The checks are not chained, so the last one passed wins. Integer Random.Range excludes
        // its maximum, so the index is 0 after 5 s, 0–1 after 30 s, 0–2 after 60 s and 0–3 after
        // 100 s.
        if(gametimer>5)
        {
            platenum = Random.Range(0, 1);
        }
        if(gametimer>30)
        {
            platenum = Random.Range(0, 2);
        }
        if(gametimer>60)
        {
            platenum = Random.Range(0, 3);
        }
        if(gametimer>100)
        {
            platenum = Random.Range(0, 4);
        }
        // At each 15-second change the plate shows the latest candidate, and it becomes the colour
        // that catches are checked against.
        if(platechange >15)
        {
            mat.SetTexture("_MainTex", platetextures[platenum]);
            platenumint = platenum;
            platechange = 0;
        }
        
        // Clamps moves from the buttons to the 184–216 track.
        if(this.transform.position.x>216)
        {
            this.transform.position = new Vector3(216, this.transform.position.y, this.transform.position.z);
        }
        if(this.transform.position.x<184)
        {
            this.transform.position = new Vector3(184, this.transform.position.y, this.transform.position.z);
        }
        

    }
    /// <summary>
    /// A ball scores when its tag matches the shown index (white 0, yellow 1, red 2, purple 3) and
    /// costs a life otherwise. Several hits in one step can push life below zero, which the
    /// game-over branch sets back to 0.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        
        if (col.gameObject.tag == "whiteball")
        {
            if (platenumint == 0)
            {
                whitenum++;
                audcorrect.Play();
            }
            else
            {
                life--;
                audwrong.Play();
            }
            colnum = 0;

        }
        if (col.gameObject.tag == "redball")
        {
            if (platenumint == 2)
            {
                rednum++;
                audcorrect.Play();
            }
            else
            {
                life--;
                audwrong.Play();
            }

            colnum = 3;
        }
        if (col.gameObject.tag == "yellowball")
        {
            if (platenumint == 1)
            {
                yellownum++;
                audcorrect.Play();
            }
            else
            {
                life--;
                audwrong.Play();
            }
            colnum = 1;
        }
        if (col.gameObject.tag == "purpleball")
        {
            if (platenumint == 3)
            {
                purplenum++;
                audcorrect.Play();
            }
            else
            {
                life--;
                audwrong.Play();
            }
            colnum = 2;

        }
    }

    /// <summary>
    /// Moves 3 units per press and is ignored during game over; from 200, six presses reach 218,
    /// which the next step clamps to 216.
    /// </summary>
    public void movetoleft()
    {
        if(!islose)
        {
            this.transform.position -= new Vector3(3, 0, 0);
        }
        
    }
    public void movetoright()
    {
        if(!islose)
        {
            this.transform.position += new Vector3(3, 0, 0);
        }
        
    }
    /// <summary>
    /// Only raises the flag; FixedUpdate shows and runs the countdown.
    /// </summary>
    public void isquiting()
    {
        isquitting = true;
    }

    /// <summary>
    /// Hides the countdown and rearms it at 4 seconds.
    /// </summary>
    public void cancelquiting()
    {
        quitcounter.SetActive(false);
        quittext.SetActive(false);
        quitgametimer = 4;
        isquitting = false;
    }
}
