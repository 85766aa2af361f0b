/*
 * Drives mission mode in phases timed by gametimer. Each frame it reads the mission level from
 * PlayerPrefs and runs that level's routine. Levels 1 and 2 fade a title in and out during the
 * first 6 seconds, drop obstacles from 6 to 40 seconds, and from 42 seconds freeze the timer and
 * activate the enemy jet. Once the enemy has been at zero HP for 2 seconds, the saved level
 * advances and the menu returns. While a win is showing, the player's ammo counts are written back
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class missionAI : MonoBehaviour {
    
    private int mlvl;
    public GameObject jet1, jet2, jet3, jet4, jet5;
    public GameObject wingame;
    private Text wintxt;
    private float losetimer;

    public GameObject jetgame, backtomenu;
    public jetAImission1 jet1ai;
    public jetAImission2 jet2ai;
    public jetAImission3 jet3ai;
    public jetAImission4 jet4ai;
    public jetAImission5 jet5ai;
    public jetcontrolmis playerjet;
	public menucontrol menucon;
	public GameObject arrowleftbtn,arrowrrightbtn,firebtn,choosebbtn,pausebtn;
	public mischoosebullet choosebscr;
	public bool newgame = true;

    public GameObject[] obstacles = new GameObject[2];
    private float obstime = 2f;
    private float timer;
    /// <summary>
    /// Public so jetcontrolmis can reset it to 0 after a loss, restarting the phases.
    /// </summary>
    public float gametimer;
    private int obsran;
    private float ranposx;

    public GameObject missiontxt;
    private Text mtxt;

    public float fadeTimer;
    /// <summary>
    /// Set at 42 seconds to hold the timer in the enemy phase. Only the intro phase clears it,
    /// which needs gametimer to be reset to 0 first.
    /// </summary>
    private bool gametimerpause;
	private bool iswin;

    void Start()
    {
        wintxt = wingame.GetComponent<Text>();
        mtxt = missiontxt.GetComponent<Text>();
    }

    void Update()
    {		
		// Read every frame, so a level change written by lvl1 or lvl2 takes effect on the next
		// frame. Values outside 1–3 run no level.
		mlvl = PlayerPrefs.GetInt ("Gmissionlvl");
        if (gametimerpause == false)
        {
            gametimer = gametimer + Time.deltaTime;
        }
        if (mlvl == 1)
        {
            mtxt.text = "Mission 1";
            lvl1();
        }
        if (mlvl == 2)
        {
            mtxt.text = "Mission 2";
            lvl2();
        }
        if (mlvl == 3)
        {
            mtxt.text = "Cheater?";
            lvl3();
        }
		// The level routines set iswin just before this, so saving happens in the same frame, and
		// repeats each frame of the win display.
		if (iswin == true) {
			PlayerPrefs.SetInt ("Gwhiteballnum", playerjet.whitenum);
			PlayerPrefs.SetInt ("Gyellowballnum", playerjet.yellownum);
			PlayerPrefs.SetInt ("Gredballnum", playerjet.rednum);
			PlayerPrefs.SetInt ("Gpurpleballnum", playerjet.purplenum);
			iswin = false;
		}
    }

    private void lvl1()
    {
        // Intro phase: keeps the enemy parked at (200, 45), hidden and flagged for a new game,
        // while showlvl fades the title.
        if (gametimer < 6 && jet1ai.enemyhp > 0)
        {
            jet1ai.transform.position = new Vector3(200f, 45f, jet1ai.transform.position.z);
            jet1ai.inpos = false;
            gametimerpause = false;
            jet1ai.newgame = true;
            jet1.SetActive(false);
            showlvl();
        }
        // Nothing spawns between 40 and 42 seconds, leaving a gap before the enemy appears.
        if (gametimer > 6 && gametimer < 40 && jet1ai.enemyhp > 0)
        {
            obstacleslvl();


        }
        if (gametimer > 42f && jet1ai.enemyhp > 0)
        {
            gametimerpause = true;
            jet1.SetActive(true);
        }

        // Here losetimer times the win display; after 2 seconds the saved level becomes 2 and
        // every timer, flag and button is reset for the next entry.
        if (jet1ai.enemyhp <= 0)
        {            
            losetimer = losetimer + Time.deltaTime;
			iswin = true;
            wintxt.text = "YEAH~!";
            if (losetimer > 2f)
            {
                wintxt.text = "";              

                PlayerPrefs.SetInt("Gmissionlvl", 2);

                playerjet.playernewgame = true;
                jet1ai.transform.position = new Vector3(200f, 45f, jet1ai.transform.position.z);
                jet1ai.inpos = false;
                losetimer = 0f;
                gametimer = 0f;
                fadeTimer = 0f;
                menucon.x = 0;
				menucon.isenter = false;
				menucon.isplaygame = false;
				arrowleftbtn.SetActive (false); arrowrrightbtn.SetActive (false); firebtn.SetActive (false); choosebbtn.SetActive (false); pausebtn.SetActive (false);
				playerjet.enterjetmis = false;
				choosebscr.ingame = false;
				jetgame.SetActive (false);
				backtomenu.SetActive (true);
            }
        }
        else { wintxt.text = ""; }
           
    }

    private void lvl2(){
        if (gametimer < 6 && jet2ai.enemyhp > 0)
        {
            jet2ai.transform.position = new Vector3(200f, 45f, jet2ai.transform.position.z);
            jet2ai.inpos = false;
            // Also hides the mission 1 enemy in case it is still active.
            jet1.SetActive(false);
            gametimerpause = false;
            jet2ai.newgame = true;
            jet2.SetActive(false);
            showlvl();
        }
        if (gametimer > 6 && gametimer < 40 && jet2ai.enemyhp > 0)
        {
            obstacleslvl();
        }
        if (gametimer > 42f && jet2ai.enemyhp > 0)
        {
            gametimerpause = true;
            jet2.SetActive(true);
        }

        if (jet2ai.enemyhp <= 0)
        {
            losetimer = losetimer + Time.deltaTime;
			iswin = true;
            wintxt.text = "YEAH~!";
            if (losetimer > 2f)
            {
				wintxt.text = "";

                PlayerPrefs.SetInt("Gmissionlvl", 3);

                playerjet.playernewgame = true; 
                jet2ai.transform.position = new Vector3(200f, 45f, jet2ai.transform.position.z);
                jet2ai.inpos = false;
                gametimer = 0f;
                losetimer = 0f;
                fadeTimer = 0f;
                menucon.x = 0;
				menucon.isenter = false;
				menucon.isplaygame = false;
				arrowleftbtn.SetActive (false); arrowrrightbtn.SetActive (false); firebtn.SetActive (false); choosebbtn.SetActive (false); pausebtn.SetActive (false);
				playerjet.enterjetmis = false;
				choosebscr.ingame = false;
				jetgame.SetActive (false);
				backtomenu.SetActive (true);
            }
        }
        else { wintxt.text = ""; }

    }

    /// <summary>
    /// Level 3 has no enemy: it shows the title for 6 seconds, then saves ammo, keeps the level at
    /// 3 and returns to the menu.
    /// </summary>
    private void lvl3()
    {
        if (gametimer < 6)
        {
            gametimerpause = false;
			wintxt.text = "";
			jet5.SetActive(false);
            showlvl();
        }
        if (gametimer > 6)
        {

			iswin = true;
			PlayerPrefs.SetInt ("Gmissionlvl", 3);
			playerjet.playernewgame = true;			
			losetimer = 0f;
			gametimer = 0f;
			fadeTimer = 0f; 
			menucon.x = 0;
			menucon.isenter = false;
			menucon.isplaygame = false;
			arrowleftbtn.SetActive (false); arrowrrightbtn.SetActive (false); firebtn.SetActive (false); choosebbtn.SetActive (false); pausebtn.SetActive (false);
			playerjet.enterjetmis = false;
			choosebscr.ingame = false;
			jetgame.SetActive (false);
			backtomenu.SetActive (true);
        }
    }


    /// <summary>
    /// Random.Range with ints excludes the upper bound, so obsran is always 0 in mission 1 and
    /// always 1 in mission 2. ranposx is a whole number from 187 to 212, inside the player's
    /// 184–216 range.
    /// </summary>
    void obstacleslvl()
    {
        timer += Time.deltaTime;
        ranposx = Random.Range(187, 213);

        if (gametimer < 40)
        {

            if (mlvl == 1)
            {
                obsran = Random.Range(0, 1);
                if (timer > obstime)
                {
                    Instantiate(obstacles[obsran], new Vector3(ranposx, 45f, -0.1f), obstacles[obsran].transform.rotation);
                    // Picks the next gap; for example, 1.8 means the next block spawns once timer
                    // passes 1.8 seconds.
                    obstime = Random.Range(1f, 2.5f);
                    timer = 0f;
                }
            }
            if (mlvl == 2)
            {
                obsran = Random.Range(1, 2);
                if (timer > obstime)
                {
                    Instantiate(obstacles[obsran], new Vector3(ranposx, 45f, -0.1f), obstacles[obsran].transform.rotation);
                    obstime = Random.Range(1f, 3f);
                    timer = 0f;
                }
            }
        }
    }

    /// <summary>
    /// Alpha changes by deltaTime/1.5, about 0.67 per second. It rises while fadeTimer is under 3
    /// and falls after that. Since this is called only while gametimer is under 6, the fall lasts
    /// roughly 3 seconds.
    /// </summary>
    void showlvl()
    {
        fadeTimer += Time.deltaTime;

        if (fadeTimer > 0 && fadeTimer < 3)
        {
            mtxt.color = new Color(mtxt.color.r, mtxt.color.g, mtxt.color.b, mtxt.color.a + Time.deltaTime / 1.5f);
        }
        if (fadeTimer > 3 && fadeTimer < 7)
        {
            mtxt.color = new Color(mtxt.color.r, mtxt.color.g, mtxt.color.b, mtxt.color.a - Time.deltaTime / 1.5f);
        }

    }

}
